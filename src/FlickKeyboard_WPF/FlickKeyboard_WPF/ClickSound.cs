/*
 * Loads the embedded click.wav stream and plays it through a SoundPlayer that is disposed
 * afterward.
 */
using System.Media;

namespace FlickKeyboard_WPF
{
    /// <summary>
    /// キーを押した時の効果音
    /// </summary>
    public static class ClickSound
    {
        //再生が終わるまで戻らない(効果音用スレッドで呼ぶ)
        public static void PlaySound()
        {
            // A new player is built on every call, so each keypress reloads the resource stream.
            using (SoundPlayer player = new SoundPlayer(typeof(ClickSound).Assembly.GetManifestResourceStream("click.wav")))
            {
                player.PlaySync();
            }
        }
    }
}
