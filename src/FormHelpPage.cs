/*
 * Shows a fixed set of help topics as a list of titles with the selected topic's text beside it.
 * The constructor fills the list from the topics array. On Load, UrlPosition picks the starting
 * topic, and setting SelectedIndex fires the change handler, which reads the label and body from
 * the same array. The back link shows the owner and closes this form, so the form must be shown
 * with an Owner.
 */
using System;
using System.Windows.Forms;
using _31AppsLib.Classes;

namespace talvoZo
{
    public partial class FormHelpPage : FormBase
    {
        /// <summary>
        /// Read only in the Load handler, so it must be set before the form is shown; it is
        /// expected to be "#anchor" followed by a topic number counted from 1.
        /// </summary>
        public string UrlPosition;

        // Help topics: title and text; the anchor of topic n (from 1) is "#anchor" + n. FormMain's questions are answered under #anchor4.
        private static readonly string[][] topics =
        {
            new[] { "软件简介与登录",
                "31签到是会议签到管理系统的桌面客户端：会议主办方（管理员）在这里管理会议、参会者和签到点，会议现场的签到人员用它扫描参会者的电子码完成签到。\r\n\r\n" +
                "管理员登录：在首页输入用户名或注册邮箱和密码，点击“登录”或按回车。还没有账号时点击“注册”，填写邮箱并两次输入相同的密码，注册成功后自动登录。在本机登录过的账号保存了加密后的密码，再次登录时不需要连接服务器。\r\n\r\n" +
                "签到人员登录：输入签到点编号（形如“12-1”）和签到点密码，登录后直接进入该签到点所属的会议，只能进行签到操作。\r\n\r\n" +
                "窗口上方显示当前账号、账户余额和正在管理的会议，点击“注销”回到登录界面。程序启动时会检查新版本，发现新版本后自动下载，下次启动时自动更新。" },
            new[] { "会议与参会者",
                "创建会议：登录后点击“创建一场新会议”，填写会议名称、开始和结束时间、地点后保存，新会议即成为当前管理的会议。新建的会议是测试会议，最多可以添加5名参会者。\r\n\r\n" +
                "选择会议：点击左侧的会议名称，在列表中选择要管理的会议，程序同步该会议的参会者名单；列表最后一项“刷新会议列表”从服务器重新获取您的会议。\r\n\r\n" +
                "参会者管理：从 Excel（.xls）或 CSV 文件导入名单（必须包含姓名和手机），也可以修改、删除、搜索参会者，选择显示的列，导出或打印名单。\r\n\r\n" +
                "发送电子码和短信：勾选参会者后发送签到电子码（短信、彩信、邮件），发送内容可以编辑、还原和预览；也可以给选择的参会者发送短信通知并查看发送记录。发送前显示费用和账户余额，余额不足时需要先充值。" },
            new[] { "签到点与现场签到",
                "签到点设置：每场会议至少有一个签到点。签到点有名称、负责人、用途和登录密码，保存后系统自动生成签到点编号。用途分为普通、签到、计数、会场和班车：会场可以给扫描到的参会者自动发送资料文件，班车可以只包含指定的参会者。\r\n\r\n" +
                "现场签到：点击“用户签到”，用扫描枪扫描参会者的电子码，或手动输入数字码后按回车，屏幕显示参会者的姓名、公司和签到结果，以及签到总人数。开启“签到时匹配胸卡电子码”后，签到后再扫描胸牌上的电子码完成匹配；现场也可以直接添加参会者。\r\n\r\n" +
                "签到统计：显示已签到和未签到人数、各签到点的扫描人数，可以下载或查看每个签到点的扫描明细、给相关人员发送通知、查询某位参会者的扫描记录，并导出或打印统计表。" },
            new[] { "常见问题",
                "◆ 31签到能帮我做什么？\r\n会前管理参会者名单、发送签到电子码和短信通知；会议现场用电子码快速签到；会后查看签到统计。还提供现场抽奖、短信问答和投票等互动功能。\r\n\r\n" +
                "◆ 31签到扫描枪是必须的吗？\r\n不是必须的。没有扫描枪时，可以在签到界面手动输入参会者的数字电子码并按回车。使用扫描枪签到更快，一般一位扫描人员半小时可以签到200人。\r\n\r\n" +
                "◆ 签到点和扫描点有什么区别？\r\n用途为“签到”的签到点扫描后，参会者记为已签到；其他用途的扫描点（计数、会场、班车等）只记录扫描，用于统计人数、发放资料或核对班车人员，不改变签到状态。每个点都有自己的编号和密码，现场人员登录后只能进行扫描操作。\r\n\r\n" +
                "◆ 31签到软件收费吗？\r\n注册、创建会议和现场签到不收费；新建的会议是测试会议，可以添加5名参会者试用。发送电子码和短信按人数收费，开通可回复短信需要账户余额不少于200元。账户余额显示在窗口上方。" },
            new[] { "抽奖与短信互动",
                "抽奖：在“抽奖设置”中设置标题、字体大小和颜色、背景图片和音乐、抽奖方式和参与人员，并添加奖项。“测试”用来检查规则与样式，“正式开始”进行现场抽奖，中奖者从本会议的参会者中抽出。\r\n\r\n" +
                "短信互动：开通可回复的特服号码后（要求账户余额不少于200元），参会者回复的短信显示在回复短信管理中，可以搜索、回复、上墙、删除、导出和打印。短信问答把上墙的回复显示在大屏幕上，短信投票按关键字统计票数。" },
        };

        public FormHelpPage()
        {
            InitializeComponent();
            // Titles are added in array order, so list index i always matches topics[i], which
            // both handlers rely on.
            foreach (string[] t in topics)
            {
                listBoxTopics.Items.Add(t[0]);
            }
        }

        private void FormHelpPage_Load(object sender, EventArgs e)
        {
            RefreshTopInfo();
            int n;
            // A null value becomes an empty string, and a failed parse leaves n at 0; for example
            // "#anchor4" becomes "4", so n is 4, while "abc" gives 0.
            int.TryParse((UrlPosition ?? "").Replace("#anchor", ""), out n);
            // Anything outside 1..topics.Length falls back to the first topic, so "#anchor4"
            // selects index 3 and "#anchor9" selects index 0; the change from -1 raises
            // SelectedIndexChanged and fills the content.
            listBoxTopics.SelectedIndex = n >= 1 && n <= topics.Length ? n - 1 : 0;
        }

        private void listBoxTopics_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblTopic.Text = topics[listBoxTopics.SelectedIndex][0];
            txtContent.Text = topics[listBoxTopics.SelectedIndex][1];
        }

        private void linkLabelBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Owner must be set, since it is shown again before this form closes.
            Owner.Show();
            Owner.Refresh();
            Close();
        }
    }
}
