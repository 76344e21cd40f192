/*
 * Steps two effect components through PlayerLoop and reads their non-public fields with
 * EngineTest.Get. One test checks the values the camera component writes to its blurMat material;
 * the other checks that the cloud component's m_fTime timer stays within its delay range and
 * counts down by the frame time.
 */
using UnityEngine;
using Xunit;

public class EffectTests : EngineTest
{
    [Fact]
    public void CameraBlurPushesItsValuesEachFrameAndSkipsAtZero()
    {
        CameraMohu blur = new GameObject("Camera").AddComponent<CameraMohu>();
        blur.blurShader = Shader.Find("Blur");
        blur._fSampleDist = 0f;
        PlayerLoop.Step(0.1f);
        Material mat = Get<Material>(blur, "blurMat");
        Assert.Equal(0f, mat.GetFloat("_fSampleStrength"));

        blur._fSampleDist = 2.5f;
        PlayerLoop.Step(0.1f);
        Assert.Equal(2.5f, mat.GetFloat("_fSampleDist"));
        Assert.Equal(0.8f, mat.GetFloat("_fSampleStrength"));
    }

    [Fact]
    public void CloudTimerCountsDownRandomDelays()
    {
        CloudMoveLogic cloud = new GameObject("Cloud").AddComponent<CloudMoveLogic>();
        for (int i = 0; i < 200; i++)
        {
            PlayerLoop.Step(0.1f);
            float left = Get<float>(cloud, "m_fTime");
            Assert.InRange(left, 0f, 2.9001f);
        }
        PlayerLoop.Step(0.1f);
        float before = Get<float>(cloud, "m_fTime");
        // The exact check runs only when more than one step of time is left, so the timer cannot
        // run out between the two reads.
        if (before > 0.1f)
        {
            PlayerLoop.Step(0.1f);
            // Precision 3 compares to three decimal places, which absorbs float rounding in the
            // subtraction.
            Assert.Equal(before - 0.1f, Get<float>(cloud, "m_fTime"), 3);
        }
    }
}
