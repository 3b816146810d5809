/*
 * Holds fixed lookup data. It has enums with explicit integer values, and integer-keyed
 * dictionaries that map stored codes to display names for industry, department, position, sex,
 * province, city and event type. Most key sets start at 1; Sexes starts at 0. Cities is nested
 * under province ids and shares its outer keys with Provinces. The dictionary fields are readonly,
 * but their contents can still be changed at run time.
 */
using System.Collections.Generic;

namespace _31AppsLib.Classes.Entity
{
    public static class HYEnum
    {
        /// <summary>
        /// Explicit values tie each member to a fixed integer, so reordering or inserting members
        /// does not change the stored numbers 0–4.
        /// </summary>
        public enum ScanSpotType
        {
            Normal = 0,
            SignIn = 1,
            SignCount = 2,
            Event = 3,
            Shuttle = 4
        }

        /// <summary>
        /// Only 0 and 1 are defined; any other integer cast to this enum has no name.
        /// </summary>
        public enum SpotUsersType
        {
            All = 0,
            Custom = 1
        }

        /// <summary>
        /// Uppercase member names; the values are 0 and 1.
        /// </summary>
        public enum LotteryType
        {
            RANDOM = 0,
            GROUP = 1
        }

        public enum LotteryUsersType
        {
            ExcludeUsers = 0,
            Restrict = 1
        }

        /// <summary>
        /// Values 0 and 1, fixed like the other enums.
        /// </summary>
        public enum JoinUserFromSite
        {
            Import = 0,
            SignInSiteIsCreated = 1
        }

        /// <summary>
        /// Keys run from 1 to 29 with no gaps, and key 29 is the last entry.
        /// </summary>
        public static readonly Dictionary<int, string> Industries = new Dictionary<int, string>
        {
            { 1, "计算机" }, { 2, "互联网" }, { 3, "通信" }, { 4, "电子" }, { 5, "金融" }, { 6, "银行" }, { 7, "保险" }, { 8, "证券" }, { 9, "房地产" }, { 10, "建筑" }, { 11, "教育" }, { 12, "医疗" }, { 13, "制药" }, { 14, "制造" }, { 15, "汽车" }, { 16, "能源" }, { 17, "化工" }, { 18, "零售" }, { 19, "贸易" }, { 20, "物流" }, { 21, "媒体" }, { 22, "广告" }, { 23, "咨询" }, { 24, "法律" }, { 25, "政府" }, { 26, "农业" }, { 27, "旅游" }, { 28, "餐饮" }, { 29, "其他" }
        };

        /// <summary>
        /// Keys 1 to 13.
        /// </summary>
        public static readonly Dictionary<int, string> Departments = new Dictionary<int, string>
        {
            { 1, "总经办" }, { 2, "行政" }, { 3, "人力资源" }, { 4, "财务" }, { 5, "市场" }, { 6, "销售" }, { 7, "技术" }, { 8, "研发" }, { 9, "生产" }, { 10, "采购" }, { 11, "客服" }, { 12, "法务" }, { 13, "其他" }
        };

        /// <summary>
        /// Keys 1 to 11, in this listed order rather than sorted by name.
        /// </summary>
        public static readonly Dictionary<int, string> PosStatuses = new Dictionary<int, string>
        {
            { 1, "董事长" }, { 2, "副总经理" }, { 3, "总经理" }, { 4, "总监" }, { 5, "经理" }, { 6, "主管" }, { 7, "工程师" }, { 8, "职员" }, { 9, "教师" }, { 10, "学生" }, { 11, "其他" }
        };

        /// <summary>
        /// Includes key 0, so an unset integer field still has a display name.
        /// </summary>
        public static readonly Dictionary<int, string> Sexes = new Dictionary<int, string> { { 0, "未知" }, { 1, "男" }, { 2, "女" } };

        /// <summary>
        /// Keys 1 to 34; each one is also an outer key of Cities.
        /// </summary>
        public static readonly Dictionary<int, string> Provinces = new Dictionary<int, string>
        {
            { 1, "北京" }, { 2, "天津" }, { 3, "上海" }, { 4, "重庆" }, { 5, "河北" }, { 6, "山西" }, { 7, "内蒙古" }, { 8, "辽宁" }, { 9, "吉林" }, { 10, "黑龙江" }, { 11, "江苏" }, { 12, "浙江" }, { 13, "安徽" }, { 14, "福建" }, { 15, "江西" }, { 16, "山东" }, { 17, "河南" }, { 18, "湖北" }, { 19, "湖南" }, { 20, "广东" }, { 21, "广西" }, { 22, "海南" }, { 23, "四川" }, { 24, "贵州" }, { 25, "云南" }, { 26, "西藏" }, { 27, "陕西" }, { 28, "甘肃" }, { 29, "青海" }, { 30, "宁夏" }, { 31, "新疆" }, { 32, "台湾" }, { 33, "香港" }, { 34, "澳门" }
        };

        /// <summary>
        /// The outer key is the province id. Each city id is the province id × 100 plus a running
        /// number, so 2002 is the second city of province 20 and 1101 is the first of province 11.
        /// Provinces with one entry list only the id ending in 01. Indexing a missing key throws
        /// KeyNotFoundException, so use TryGetValue for codes that may not be present.
        /// </summary>
        public static readonly Dictionary<int, Dictionary<int, string>> Cities = new Dictionary<int, Dictionary<int, string>>
        {
            { 1, new Dictionary<int, string> { { 101, "北京" } } },
            { 2, new Dictionary<int, string> { { 201, "天津" } } },
            { 3, new Dictionary<int, string> { { 301, "上海" } } },
            { 4, new Dictionary<int, string> { { 401, "重庆" } } },
            { 5, new Dictionary<int, string> { { 501, "石家庄" }, { 502, "唐山" }, { 503, "保定" }, { 504, "邯郸" } } },
            { 6, new Dictionary<int, string> { { 601, "太原" }, { 602, "大同" }, { 603, "运城" } } },
            { 7, new Dictionary<int, string> { { 701, "呼和浩特" }, { 702, "包头" }, { 703, "鄂尔多斯" } } },
            { 8, new Dictionary<int, string> { { 801, "沈阳" }, { 802, "大连" }, { 803, "鞍山" } } },
            { 9, new Dictionary<int, string> { { 901, "长春" }, { 902, "吉林市" }, { 903, "延边" } } },
            { 10, new Dictionary<int, string> { { 1001, "哈尔滨" }, { 1002, "齐齐哈尔" }, { 1003, "大庆" } } },
            { 11, new Dictionary<int, string> { { 1101, "南京" }, { 1102, "苏州" }, { 1103, "无锡" }, { 1104, "常州" } } },
            { 12, new Dictionary<int, string> { { 1201, "杭州" }, { 1202, "宁波" }, { 1203, "温州" }, { 1204, "绍兴" } } },
            { 13, new Dictionary<int, string> { { 1301, "合肥" }, { 1302, "芜湖" }, { 1303, "蚌埠" } } },
            { 14, new Dictionary<int, string> { { 1401, "福州" }, { 1402, "厦门" }, { 1403, "泉州" } } },
            { 15, new Dictionary<int, string> { { 1501, "南昌" }, { 1502, "九江" }, { 1503, "赣州" } } },
            { 16, new Dictionary<int, string> { { 1601, "济南" }, { 1602, "青岛" }, { 1603, "烟台" }, { 1604, "潍坊" } } },
            { 17, new Dictionary<int, string> { { 1701, "郑州" }, { 1702, "洛阳" }, { 1703, "开封" } } },
            { 18, new Dictionary<int, string> { { 1801, "武汉" }, { 1802, "宜昌" }, { 1803, "襄阳" } } },
            { 19, new Dictionary<int, string> { { 1901, "长沙" }, { 1902, "株洲" }, { 1903, "岳阳" } } },
            { 20, new Dictionary<int, string> { { 2001, "广州" }, { 2002, "深圳" }, { 2003, "珠海" }, { 2004, "东莞" }, { 2005, "佛山" } } },
            { 21, new Dictionary<int, string> { { 2101, "南宁" }, { 2102, "桂林" }, { 2103, "柳州" } } },
            { 22, new Dictionary<int, string> { { 2201, "海口" }, { 2202, "三亚" } } },
            { 23, new Dictionary<int, string> { { 2301, "成都" }, { 2302, "绵阳" }, { 2303, "宜宾" } } },
            { 24, new Dictionary<int, string> { { 2401, "贵阳" }, { 2402, "遵义" } } },
            { 25, new Dictionary<int, string> { { 2501, "昆明" }, { 2502, "大理" }, { 2503, "丽江" } } },
            { 26, new Dictionary<int, string> { { 2601, "拉萨" }, { 2602, "日喀则" } } },
            { 27, new Dictionary<int, string> { { 2701, "西安" }, { 2702, "宝鸡" }, { 2703, "咸阳" } } },
            { 28, new Dictionary<int, string> { { 2801, "兰州" }, { 2802, "天水" } } },
            { 29, new Dictionary<int, string> { { 2901, "西宁" } } },
            { 30, new Dictionary<int, string> { { 3001, "银川" } } },
            { 31, new Dictionary<int, string> { { 3101, "乌鲁木齐" }, { 3102, "克拉玛依" } } },
            { 32, new Dictionary<int, string> { { 3201, "台北" }, { 3202, "高雄" } } },
            { 33, new Dictionary<int, string> { { 3301, "香港" } } },
            { 34, new Dictionary<int, string> { { 3401, "澳门" } } },
        };

        /// <summary>
        /// Keys 1 to 8.
        /// </summary>
        public static readonly Dictionary<int, string> EventType = new Dictionary<int, string>
        {
            { 1, "会议" }, { 2, "培训" }, { 3, "展会" }, { 4, "论坛" }, { 5, "沙龙" }, { 6, "发布会" }, { 7, "年会" }, { 8, "其他" }
        };
    }
}
