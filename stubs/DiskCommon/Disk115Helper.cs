// Stands for the 115 cloud-disk library (DiskCommon) whose code can't be had: no cloud-disk
// account is ever bound, so the disk features stay off.
namespace DiskCommon
{
    public class Disk115Helper
    {
        /// <summary>
        /// 是否绑定了115网盘账号
        /// </summary>
        public static bool Enabled
        {
            get { return false; }
        }
    }
}
