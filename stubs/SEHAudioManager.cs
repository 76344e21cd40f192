// Stand-in for the game's sound player: sound is a device that is not here, so nothing is played.
// It only keeps the calls that the screens make.
public class SEHAudioManager : SingletonNoMono<SEHAudioManager>
{
    public void PlayAudio(string name, bool loop = false, bool restart = false, AudioType type = AudioType.Sound) { }
    public void StopAudio(string name) { }
    public void StopBackground() { }
    public void SetAudioPitch(string name, float pitch) { }
}
