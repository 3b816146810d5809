// Stand-in for AxWMPLib.AxWindowsMediaPlayer (not the real Windows Media Player control), written for this project: a plain Control (AxHost throws under Mono) that keeps the URL and plays nothing.
using System.ComponentModel;
using System.Windows.Forms;

namespace AxWMPLib
{
    public class WmpControls
    {
        public void play()
        {
        }

        public void pause()
        {
        }

        public void stop()
        {
        }
    }

    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        public AxHost.State OcxState { get; set; }

        public string URL { get; set; }

        public WmpControls Ctlcontrols { get; } = new WmpControls();

        public void close()
        {
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
