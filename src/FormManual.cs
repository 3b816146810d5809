/*
 * Shows the built-in user manual as plain text in a read-only box. Titles and Texts are parallel
 * arrays. In full mode the chapter list is filled from Titles and its selection index picks the
 * matching entry of Texts. In simple mode the list is hidden, the text box is widened over its
 * space and only the first chapter is shown.
 */
using System;
using System.Windows.Forms;
using _31AppsLib.Classes;

namespace talvoZo
{
    // The user manual as text (no WebBrowser, which Mono lacks): IsSimple shows only the quick
    // start (from FormMain); otherwise every chapter, picked in the list on the left.
    public partial class FormManual : FormBase
    {
        /// <summary>
        /// Read only in FormManual_Load, so it must be set before the form is shown.
        /// </summary>
        public bool IsSimple;

        /// <summary>
        /// Titles[i] is the heading for Texts[i], and both arrays hold 8 entries. Adding a title
        /// without a text at the same index makes selecting it throw in
        /// listBoxChapters_SelectedIndexChanged.
        /// </summary>
        static readonly string[] Titles = { "快速入门", "参会者管理", "电子码与短信", "签到点设置", "现场签到", "签到统计", "抽奖", "短信互动" };
        static readonly string[] Texts =
        {
            "1. 登录：在首页输入用户名（或邮箱）和密码，点击“登录”。没有账号请点击“注册”。\n" +
            "2. 创建会议：点击“创建会议”，填写名称、开始和结束时间、地点；然后在“选择会议”列表中选中它。列表最后一项“刷新会议列表”可重新获取会议。\n" +
            "3. 导入参会者：进入“参会者管理”，点击“添加参会者”，选择 .csv 或 .xls 文件，按向导把文件的各列对应到姓名、手机、邮箱等字段。\n" +
            "4. 发送电子码：在参会者列表中勾选参会者，点击“发送电子码”，确认费用后发送。每位参会者会收到自己的8位签到码。\n" +
            "5. 设置签到点：进入“签到点管理”，添加签到点并设置密码，把签到点编号（如 12-1）和密码交给现场签到人员。\n" +
            "6. 现场签到：签到人员在首页用签到点编号和密码登录，点击“签到”，用扫描枪扫描或输入签到码后按回车。\n" +
            "7. 查看统计：点击“签到统计”查看已签到和未签到人数、各签到点的扫描情况，并可导出明细。",

            "参会者列表显示当前会议的所有参会者和人数，本机没有数据时会自动从服务器同步，点击“更新名单”可重新同步。\n\n" +
            "• 搜索：选择搜索字段，输入关键字后点击“搜索”或按回车；点击“清除”恢复完整列表。\n" +
            "• 显示字段：点击“显示字段设置”选择列表中显示的列，设置会保存下来。\n" +
            "• 导入：支持 GBK 编码的 .csv 文件和 .xls 文件，也可以用导入更新已有的参会者；导入后列出失败的行及原因。\n" +
            "• 修改、删除：点击行中的“修改”或“删除”，也可以勾选多行后批量删除。\n" +
            "• 导出、打印：导出为 .xls 文件，或直接打印名单。",

            "• 发送电子码：勾选参会者后点击“发送电子码”，界面显示发送费用和账户余额。按有手机号的参会者计费，余额不足时无法发送，请先充值。\n" +
            "• 内容设置：可以修改短信、彩信和邮件的内容，{name} 和 {code} 会替换为参会者的姓名和签到码；可以预览，也可以恢复默认内容。\n" +
            "• 短信通知：选择参会者发送普通短信，每70个字按一条计费。\n" +
            "• 发送记录：查看每次发送的类型、人数、费用和内容。",

            "签到点是现场签到人员使用的账号。每个签到点有系统生成的编号（会议编号-序号，如 12-1）和您设置的密码，签到人员只能用它执行签到，不能进行其他操作。\n\n" +
            "签到点用途：\n" +
            "• 普通：只记录扫描，不改变签到状态。\n" +
            "• 签到：扫描即完成参会者签到。\n" +
            "• 计数：按轮次清点人数，显示本轮应扫描和已扫描的人数，可列出尚未扫描的参会者。\n" +
            "• 会场：可设置最多扫描人数，并附带最多10个资料文件（每个不超过5M），扫描后自动发送给参会者。\n" +
            "• 班车：可以只允许名单中的参会者，在右侧名单中单击参会者即可加入左侧列表，单击左侧的“删除”移出。\n\n" +
            "在签到点管理中可以导出或打印签到点列表，打印不记名签到码，为参会者打印胸卡电子码。勾选“签到时匹配胸卡电子码”后，签到成功时需再扫描一张胸卡，把胸卡上的码与参会者匹配。",

            "点击首页的“签到”进入签到界面：\n" +
            "• 用扫描枪扫描签到码，或手工输入后按回车。也可以扫描包含签到码的名片二维码（MECARD）。\n" +
            "• 签到成功后显示参会者的姓名、分组和公司，并记入下方的签到记录；签到码无效时显示原因。\n" +
            "• 界面上方显示总人数、已签到和未签到人数，以及本签到点的扫描次数，每10秒自动刷新。\n" +
            "• 现场新来的参会者可以直接在签到界面添加，添加后立即签到。\n" +
            "• 开启胸卡匹配时，签到成功后请扫描发给他的胸牌电子码。",

            "“签到统计”以饼图显示已签到和未签到人数，以柱状图显示各签到点的扫描人数，可按签到点用途筛选。\n" +
            "• 每个签到点可以下载扫描明细（.xls）、查看明细，或给已扫描的参会者发送通知短信。\n" +
            "• 输入姓名或手机号可以查询某位参会者的扫描历史。\n" +
            "• 统计结果可以导出为 .xls 文件或打印。",

            "• 抽奖设置：设置抽奖标题、字体大小和颜色、背景图片和背景音乐，添加奖项（名称、奖品、人数）。\n" +
            "• 参与人员：可以选择所有参会者，或只允许指定名单中的参会者参加。\n" +
            "• 开始抽奖：先点击“测试”检查规则与样式，正式抽奖时点击“正式开始”，名字滚动后停在中奖者上。",

            "• 短信回复：开通回复号码后，参会者发送到该号码的短信会显示在列表中，可以搜索、回复、删除、导出和打印。开通需要账户余额。\n" +
            "• 短信上墙：选择要上墙的回复，在大屏幕上滚动显示，可设置是否显示姓名、手机号和签到码。\n" +
            "• 短信投票：设置投票选项和关键字，大屏幕实时显示各选项的票数。"
        };

        public FormManual()
        {
            InitializeComponent();
            SetupRegion();
        }

        private void FormManual_Load(object sender, EventArgs e)
        {
            if (IsSimple)
            {
                lblTitle.Text = Titles[0];
                listBoxChapters.Visible = false;
                // Keeps the right edge and moves the left edge to where the hidden list began:
                // with the designer sizes, Left 20 and Right 185 + 635 = 820 give a width of 800.
                txtManual.SetBounds(listBoxChapters.Left, txtManual.Top, txtManual.Right - listBoxChapters.Left, txtManual.Height);
                txtManual.Text = Texts[0];
                return;
            }
            listBoxChapters.Items.AddRange(Titles);
            // Setting the index raises SelectedIndexChanged, which puts the first chapter's text
            // in the box.
            listBoxChapters.SelectedIndex = 0;
        }

        private void FormManual_Shown(object sender, EventArgs e)
        {
            RefreshTopInfo();
        }

        private void listBoxChapters_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only fires in full mode, because in simple mode the list stays empty and hidden.
            txtManual.Text = Texts[listBoxChapters.SelectedIndex];
        }

        private void linkLabelBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Needs Owner to be set by whoever opened this form, otherwise going back throws.
            this.Owner.Show();
            this.Owner.Refresh();
            this.Close();
        }
    }
}
