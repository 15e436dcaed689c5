namespace HouseClient
{
    /// <summary>
    /// HouseData.HouseExtType 的各个标志位（与房源编辑界面的取值一致：1新房、4/8/16产权年限、256按面积计价、
    /// 512唯一住房、1024满五年；房主类别、住宅类别用其后的位）。同义名共用一个值。
    /// </summary>
    public static class HouseExtType
    {
        public const int NewHouse = 1;
        /// <summary>产权50年</summary>
        public const int 公寓50年产权 = 4;
        /// <summary>产权70年</summary>
        public const int 非50年或40年产权 = 8;
        /// <summary>产权40年</summary>
        public const int 别墅40年产权 = 16;
        /// <summary>价格按面积计（元/平米·月）</summary>
        public const int Per = 256;
        public const int 月租 = Per;
        public const int 唯一 = 512;
        public const int 两年唯一 = 唯一;
        public const int 满五 = 1024;
        public const int 满五年 = 满五;
        public const int 满五唯一 = 满五 | 唯一;
        public const int 五年唯一 = 满五唯一;
        /// <summary>房主类别：个人、中介个人、中介公司</summary>
        public const int 个人 = 16384;
        public const int 中介个人 = 32768;
        public const int 中介公司 = 65536;
        /// <summary>住宅类别：住宅楼、普通住宅、公寓</summary>
        public const int 住宅楼 = 131072;
        public const int 普通住宅 = 262144;
        public const int 公寓 = 524288;
    }
}
