/*
 * Gives the cube's renderer its own new unlit material in the given colour, so cubes can differ.
 */
using UnityEngine;

    public class CubeColor : MonoBehaviour
    {
        private MeshRenderer CubeRenderer;

        public void Init(Color color)
        {
            CubeRenderer = transform.GetComponent<MeshRenderer>();
            CubeRenderer.sharedMaterial = new Material(Shader.Find("Unlit/ColorShader"));
            CubeRenderer.sharedMaterial.color = color;
        }
    }
