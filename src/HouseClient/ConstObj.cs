/*
 * Declares delegate signatures for callbacks carrying login results, status text, grid rows, house
 * data, picture box images, image codes and their input arguments, site user edits and status
 * rows, and an id, site id, user name, password and QR-code flag.
 */
using System.Drawing;
using System.Windows.Forms;

namespace HouseClient
{
    delegate void LoginCallback(bool isLogin, string msg, Control con, bool isExit);
    delegate void UpdateStatus(string text);
    delegate void RemoveGridRow(DataGridViewRow row);
    delegate void AddHouseData(HouseData data);
    delegate void EditSiteUserHandler(bool isOk, string msg);
    delegate void SetPicboxImage(PictureBox pb, Image img);
    delegate void ImageCodeChangedHandler(Image img);
    delegate void SubmitServerHandler(int id, int siteId, string userName, string passwrod, int isQrcode);
    delegate void SiteInputImageCodeHandler(InputImageCodeArgs args);
    public delegate void AddImageCodeRowDelegate(SiteUserInfoStatusObject obj, SiteUserInfo siteUser);
    public delegate void RemoveLoginErrorRow(SiteUserInfo siteUser);
}
