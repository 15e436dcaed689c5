namespace Evsaria.House.Erp.ErpControl.SelectMultiple
{
    /// <summary>
    /// One entry of a multiple-select control. It holds no logic, and every field is public with no
    /// default set.
    /// </summary>
    public class ErpSelectedItem
    {
        /// <summary>
        /// 索引
        /// </summary>
        public int Index;
        /// <summary>
        /// 值
        /// </summary>
        public string Key;
        /// <summary>
        /// 显示值
        /// </summary>
        public object Value;
        /// <summary>
        /// 文本
        /// </summary>
        public string Text;
    }
}
