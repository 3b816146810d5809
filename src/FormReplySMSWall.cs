using System;
using System.Collections.Generic;
using System.Windows.Forms;
using _31AppsLib.Classes;
using _31AppsLib.Classes.Entity;

namespace talvoZo
{
    public partial class FormReplySMSWall : FormBase
    {
        public bool IsVote;
        public string WallTitle;
        public string WallTips;
        public int WallTemplate;
        public CLSMSVoteSetting SMSVoteSetting;
        public CLSMSWallSetting SMSWallSetting;
    }
}
