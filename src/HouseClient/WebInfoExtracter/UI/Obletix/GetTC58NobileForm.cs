/*
 * Shows the phone number for one 58 listing, fetched with a 58 account bound to the current user.
 * The constructor reads the house id from the page URL and calls LoadData, which caches the city
 * id and the bound account (mobile and PPU) in static fields. It then either opens the bind panel
 * or starts LoadMobileNOStart, whose worker thread calls Wex58.Client58WmpApk.GetPhone and caches
 * results per house. Binding needs two clicks in order: SendBindSmsStart sets up the shared
 * _housePost and starts an SMS login, then SubmitLoginStart feeds the typed code into that same
 * object. LoginResult reads the PPU cookie, posts the binding to the server, updates the statics
 * and fetches the number again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

using Partner.Common.Protobuf.Json;
using System.Web;

namespace HouseClient.WebInfoExtracter.UI.ObleTix
{
    public partial class GetTC58NobileForm : Form
    {
        /// <summary>
        /// These static fields live for the whole process, so every later instance of this form
        /// reuses the city id, account and history without asking the server again.
        /// </summary>
        private static string _58MobileNO = string.Empty;
        private static string _PPU = string.Empty;
        private static string _CityId = string.Empty;
        /// <summary>
        /// Keyed by house id. Holds only lookups that returned at least one number, so a failed
        /// lookup is retried the next time the form opens.
        /// </summary>
        private static Dictionary<string, History> _HistoryDic = new Dictionary<string, History>();

        /// <summary>
        /// Same text the designer puts in label_Instructions, but LoadData blanks that label, so
        /// this is what the user sees on first use.
        /// </summary>
        private static string _FirstUserMsg = "首次使用(或绑定时间过久),请绑定58账号,需要用58账号获取电话.";
        /// <summary>
        /// {0} receives the 58 account mobile that must be used to dial the protected number.
        /// </summary>
        private static string _Format_Instructions = "请使用 {0} 尽量在三分钟内拨打，其它手机号拨打无效.";

        private string _pageUrl = string.Empty;
        private string _houseId=string.Empty;
        /// <summary>
        /// Replaced by a freshly configured PostTC58 on each SMS send, and SubmitLoginStart and
        /// LoginResult read that instance, so the instance created here only matters if submit runs
        /// before any send.
        /// </summary>
        private HousePostBase _housePost = new PostTC58();

        #region 
        /// <summary>
        /// One phone lookup for one house. GetPhone fills its three number fields by ref.
        /// </summary>
        private class History
        {
            public string PageUrl;
            public string HouseId;

            public string _58AccountMobile = string.Empty;
            public string ProtectedMobile = string.Empty;
            public string RealNumber = string.Empty;
            /// <summary>
            /// Set at creation. Nothing in this class reads it back.
            /// </summary>
            public DateTime GetTime = DateTime.Now;
        }
        #endregion
        /// <summary>
        /// Kept so a running lookup can be aborted before a new one starts, and so the SMS
        /// countdown can be aborted when sending fails.
        /// </summary>
        private System.Threading.Thread _thread_loadMobileNO = null;
        private System.Threading.Thread _thread_waitSms = null;
        private System.Threading.Thread _thread_Login = null;


        /// <summary>
        /// UI or parse errors here end in a message box, and the form still opens with whatever
        /// state it reached.
        /// </summary>
        public GetTC58NobileForm( string pageUrl )
        {
            InitializeComponent();
            this.Icon = ResourceManager.Icon;
            _pageUrl = pageUrl;
            try
            {
                // Submit stays disabled until SendBindSmsStart has configured _housePost, because
                // SubmitLoginStart needs that login in progress.
                button_Submit.Enabled = false;
                _houseId = _58Url.ParseWUrl(_pageUrl).houseId;
                // The house id passes through FFHelper.ClearStrings with "x". The result is both
                // the GetPhone argument and the _HistoryDic key.
                _houseId= FFHelper.ClearStrings(_houseId, "x");

                // Starts hidden. IsFirstUse or the "更换58账号" link shows it.
                ShowBind(false);

                LoadData();
            }
            catch ( Exception ex )
            {
                MessageBox.Show( "发生异常:" + ex.Message );
            }
        }
                #region 常规方法
        /// <summary>
        /// Runs on the UI thread. Any exception, such as an unknown city or a failed account query,
        /// ends up as the text of label_Result.
        /// </summary>
        private void LoadData()
        {
            this.label_bind58.Text = string.Empty;
            this.label_Instructions.Text = string.Empty;
            this.label_Result.Text = "获取中请稍等...";
            try
            {
                // Computed once per process. If it throws, the next form instance tries again.
                if ( string.IsNullOrEmpty( _CityId ) )
                {
                    _CityId = GetCityId();
                }

                // A non-200 answer from the server aborts loading. A 200 answer with an empty PPU
                // means no account is bound yet, which the next check handles.
                if ( string.IsNullOrEmpty( _PPU ) )
                {
                    if ( LoadTC58Account() )
                    {
                    }
                    else
                    {
                        throw new Exception( "获取账号信息失败" );
                    }
                }

                // Checked again because LoadTC58Account may succeed yet store an empty PPU.
                if ( string.IsNullOrEmpty( _PPU ) )
                {
                    IsFirstUse();
                }
                else
                {
                    this.label_bind58.Text = string.Format( "当前绑定的58账号:{0}", _58MobileNO );
                    LoadMobileNOStart();
                }
            }
            catch ( Exception ex )
            {
                label_Result.Text = ex.Message;
            }
        }

        /// <summary>
        /// Clears the "loading" text and shows the bind panel so the user can start the SMS login.
        /// </summary>
        private void IsFirstUse()
        {
            label_Instructions.Text = _FirstUserMsg;
            label_Result.Text = string.Empty;
            ShowBind( true );
        }



        private void ShowBind( bool isShow )
        {
            if ( isShow )
            {
                panel_Bind.Visible=true;
            }
            else
            {
                panel_Bind.Visible = false;
            }
        }



        /// <summary>
        /// Builds a city-name to id map from an embedded "name=id" list and looks up the current
        /// user's city. Unknown cities throw.
        /// </summary>
        private string GetCityId()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if ( dic.Count == 0 )
            {
                string str = "北京=1\r\n上海=2\r\n广州=3\r\n深圳=4\r\n杭州=79\r\n南京=172\r\n天津=18\r\n武汉=158\r\n鞍山=523\r\n安阳=1096\r\n安庆=3251\r\n安康=3157\r\n阿克苏=9499\r\n阿里=9678\r\n阿坝=9817\r\n阿拉善=10083\r\n安顺=7468\r\n保定=424\r\n包头=801\r\n滨州=944\r\n宝鸡=2044\r\n蚌埠=3470\r\n本溪=5845\r\n白城=5918\r\n亳州=2329\r\n保山=2390\r\n巴音郭楞=9530\r\n博尔塔拉=9529\r\n巴中=9811\r\n巴彦淖尔=10070\r\n白山=10179\r\n白银=10304\r\n百色=10513\r\n北海=10536\r\n毕节=10564\r\n成都=102\r\n长沙=414\r\n重庆=37\r\n长春=319\r\n常州=463\r\n沧州=652\r\n常德=872\r\n郴州=5695\r\n赤峰=6700\r\n承德=6760\r\n长治=6921\r\n楚雄=2393\r\n昌吉=8582\r\n昌都=9648\r\n朝阳=10106\r\n巢湖=10229\r\n池州=10260\r\n滁州=10266\r\n潮州=10461\r\n崇左=10524\r\n东莞=413\r\n大连=147\r\n德州=728\r\n东营=623\r\n大庆=375\r\n丹东=3445\r\n大同=6964\r\n大理=2398\r\n德阳=2373\r\n迪庆=9432\r\n德宏=9437\r\n达州=9799\r\n定西=10322\r\n大兴安岭=9878\r\n鄂尔多斯=2037\r\n恩施=2302\r\n鄂州=9709\r\n福州=304\r\n佛山=222\r\n抚顺=5722\r\n阜阳=2325\r\n阜新=10097\r\n抚州=10134\r\n防城港=10539\r\n贵阳=2015\r\n桂林=1039\r\n贵港=6770\r\n固原=2421\r\n赣州=2363\r\n广安=2381\r\n广元=9749\r\n甘孜=9764\r\n果洛=9936\r\n甘南=10343\r\n哈尔滨=202\r\n海口=2053\r\n合肥=837\r\n呼和浩特=811\r\n惠州=722\r\n衡阳=914\r\n邯郸=572\r\n湖州=831\r\n衡水=993\r\n汉中=3163\r\n淮安=968\r\n黄石=1734\r\n菏泽=5632\r\n怀化=5756\r\n黄冈=2299\r\n河池=2340\r\n哈密=7452\r\n红河=2394\r\n鹤岗=9061\r\n鹤壁=2344\r\n淮南=2319\r\n淮北=9357\r\n黄山=2323\r\n和田=9489\r\n黄南=9896\r\n海西=9902\r\n海东=9909\r\n海北=9917\r\n呼伦贝尔=10039\r\n葫芦岛=10088\r\n河源=10467\r\n贺州=10549\r\n黑河=9862\r\n济南=265\r\n济宁=450\r\n嘉兴=497\r\n江门=629\r\n金华=531\r\n吉林=700\r\n揭阳=927\r\n九江=2247\r\n焦作=3266\r\n晋城=3350\r\n荆州=3479\r\n佳木斯=6776\r\n鸡西=7289\r\n吉安=2364\r\n金昌=7428\r\n晋中=8854\r\n锦州=2354\r\n景德镇=2360\r\n荆门=2296\r\n嘉峪关=10362\r\n酒泉=10387\r\n济源=9918\r\n昆明=541\r\n克拉玛依=2042\r\n开封=2342\r\n喀什=9326\r\n克孜勒苏=9519\r\n兰州=952\r\n洛阳=556\r\n廊坊=772\r\n临沂=505\r\n聊城=882\r\n连云港=2049\r\n吕梁=3222\r\n乐山=3237\r\n辽阳=2038\r\n辽源=2501\r\n拉萨=2055\r\n临汾=5669\r\n龙岩=6752\r\n临夏=7112\r\n柳州=7133\r\n漯河=2347\r\n泸州=2372\r\n丽水=7921\r\n丽江=2392\r\n六安=2328\r\n莱芜=2292\r\n临沧=9422\r\n林芝=9646\r\n凉山=9717\r\n娄底=9481\r\n陇南=10415\r\n来宾=10552\r\n六盘水=10506\r\n绵阳=1057\r\n茂名=679\r\n牡丹江=3489\r\n梅州=9389\r\n眉山=9704\r\n南昌=669\r\n宁波=135\r\n南宁=845\r\n南阳=592\r\n南通=394\r\n内江=5928\r\n宁德=7951\r\n南充=2378\r\n怒江=9462\r\n那曲=9618\r\n南平=10291\r\n平顶山=1005\r\n盘锦=2041\r\n萍乡=2248\r\n平凉=7154\r\n濮阳=2346\r\n攀枝花=2371\r\n莆田=2429\r\n普洱=9444\r\n青岛=122\r\n泉州=291\r\n秦皇岛=1078\r\n齐齐哈尔=5853\r\n衢州=6793\r\n清远=7303\r\n钦州=2335\r\n曲靖=2389\r\n黔东南=9363\r\n庆阳=10475\r\n黔南=10492\r\n黔西南=10434\r\n七台河=9848\r\n潜江=9669\r\n日照=3177\r\n日喀则=9615\r\n苏州=5\r\n沈阳=188\r\n石家庄=241\r\n汕头=783\r\n宿州=3359\r\n绍兴=355\r\n十堰=2032\r\n三明=2048\r\n韶关=2192\r\n商丘=1029\r\n宿迁=2350\r\n绥化=6718\r\n邵阳=2303\r\n三亚=2422\r\n松原=2315\r\n三门峡=9317\r\n汕尾=9449\r\n随州=9656\r\n石河子=9551\r\n山南=9576\r\n遂宁=9688\r\n商洛=9854\r\n朔州=9871\r\n石嘴山=9971\r\n上饶=10120\r\n四平=10171\r\n双鸭山=9837\r\n神农架=9605\r\n太原=740\r\n唐山=276\r\n泰安=686\r\n台州=403\r\n泰州=693\r\n铁岭=6729\r\n天水=8601\r\n吐鲁番=9475\r\n铜川=9832\r\n通辽=10015\r\n通化=10159\r\n铜陵=10285\r\n铜仁=10417\r\n无锡=93\r\n潍坊=362\r\n乌鲁木齐=984\r\n温州=330\r\n威海=518\r\n芜湖=2045\r\n梧州=2046\r\n渭南=5733\r\n文山=2395\r\n乌海=2404\r\n吴忠=9962\r\n乌兰察布=9993\r\n武威=10448\r\n西安=483\r\n厦门=606\r\n徐州=471\r\n湘潭=2047\r\n襄阳=891\r\n新乡=1016\r\n邢台=751\r\n孝感=3434\r\n西宁=2052\r\n许昌=977\r\n忻州=3453\r\n宣城=5633\r\n西双版纳=2397\r\n锡林郭勒=2408\r\n咸阳=7453\r\n信阳=8694\r\n兴安=9878\r\n新余=10115\r\n湘西=10219\r\n仙桃=9736\r\n咸宁=9617\r\n烟台=228\r\n延安=8973\r\n扬州=637\r\n宜昌=858\r\n盐城=613\r\n岳阳=821\r\n银川=2054\r\n延边=3184\r\n鹰潭=3209\r\n玉溪=2040\r\n运城=5653\r\n宜春=5709\r\n营口=5898\r\n榆林=5942\r\n宜宾=2380\r\n永州=2307\r\n阳江=2284\r\n阳泉=8760\r\n玉林=2337\r\n伊犁=9472\r\n雅安=9687\r\n玉树=9888\r\n益阳=10198\r\n云浮=10485\r\n伊春=9773\r\n郑州=342\r\n珠海=910\r\n张家口=3328\r\n中山=771\r\n淄博=385\r\n株洲=1086\r\n漳州=710\r\n湛江=791\r\n肇庆=901\r\n枣庄=961\r\n镇江=645\r\n周口=933\r\n驻马店=1067\r\n自贡=6745\r\n张家界=6788\r\n资阳=6803\r\n遵义=7620\r\n舟山=8481\r\n昭通=9409\r\n中卫=9951\r\n张掖=10454\r\n马鞍山=2039\r\n琼海=10136\r\n五指山=9952\r\n儋州=10394\r\n五家渠=9562\r\n乐清=13950\r\n瑞安=13951\r\n庄河=3306\r\n义乌=12291\r\n禹州=979\r\n海拉尔=2043\r\n顺德=8716\r\n沭阳=5772\r\n昆山=16\r\n台山=11263";
                // Lines end in "\r\n", so splitting on '\n' leaves a trailing '\r' that the Trim
                // calls below remove.
                string[] arr = str.Split('\n');
                foreach ( string obj in arr )
                {
                    if ( string.IsNullOrEmpty( obj.Trim() ) )
                    {
                        continue;
                    }
                    string val = obj.Trim();

                    // indexOf > 0 skips lines with no '=' or with an empty name. "A=12" gives key
                    // "A" and value "12".
                    int indexOf = val.IndexOf( "=" );
                    if ( indexOf > 0 )
                    {
                        string key = val.Substring( 0, indexOf ).Trim();
                        string value = val.Substring( indexOf + 1 ).Trim();

                        // A value of "-1" removes an earlier entry with that name. Otherwise a
                        // later line with the same name overwrites the earlier one.
                        if ( value == "-1" )
                        {
                            dic.Remove( key );
                        }
                        else
                        {
                            dic[ key ] = value;
                        }
                    }
                }
            }

            string result = string.Empty;
            // On a miss TryGetValue sets result to null, which the IsNullOrEmpty check turns into
            // an exception.
            dic.TryGetValue( HouseGlobal.CurrentUser.City, out result );
            if ( string.IsNullOrEmpty( result ) )
            {
                throw new Exception( "定位城市错误" );
            }

            return result;
        }

        /// <summary>
        /// Asks the server for the account bound to the current user. Returns false only on a
        /// non-200 result code. Network errors propagate to LoadData.
        /// </summary>
        private bool LoadTC58Account()
        {
            // The URL comes from CouldHelper.GetRequestUrl, and any "ischeck=1" in it becomes
            // "ischeck=0". The bind request in LoginResult does the same.
            string url = CouldHelper.GetRequestUrl(
                string.Format( StringResource.ServerHost + "handler/RelatedTC58AccountHandler.ashx?o=get" ) ).Replace( "ischeck=1", "ischeck=0" );
            JsonReqArgsV3 reqArgs = new JsonReqArgsV3();

            JsonRespArgsV3 resp = JsonHttp.Post( url, reqArgs );

            if ( resp.GetResultCode() == 200 )
            {
                _58MobileNO = resp.GetDataString( "MobileNO" );
                _PPU = resp.GetDataString( "PPU" );
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Called from LoadData on the UI thread and from LoginResult on a worker thread, which is
        /// why the label updates go through Invoke.
        /// </summary>
        private void LoadMobileNOStart()
        {
            // Aborts any earlier lookup so that two workers don't race to write the same labels.
            LoadMobileNOStop();

            HouseClientHelper.MainFormShell.MainForm.Invoke( new MethodInvoker( () =>
             {
                 label_Instructions.Text = string.Format( _Format_Instructions, _58MobileNO );
                 label_Result.Text = "获取中 请稍等...";

             } ) );
            // Without a PPU, GetPhone has no login to use, so the labels stay in their "fetching"
            // state.
            if(string.IsNullOrEmpty(_PPU))
            {
                return;
            }

            _thread_loadMobileNO = PostThreadManager.Instace.GetUseThread( () =>
            {
                try
                {
                    History history;
                    // A cached entry skips the network call entirely, whatever its age.
                    if ( _HistoryDic.TryGetValue( _houseId, out history ) )
                    {
                    }
                    else
                    {
                        history = new History();
                        history.PageUrl = _pageUrl;
                        history.HouseId = _houseId;
                        history.GetTime = DateTime.Now;
                        // The PPU is URL-decoded before use. GetPhone writes the account mobile,
                        // the protected number and the real number into the history fields by ref.
                        Wex58.Client58WmpApk.GetPhone( _CityId, _houseId, HttpUtility.UrlDecode(_PPU), ref history._58AccountMobile, ref history.ProtectedMobile, ref history.RealNumber );
                        if ( string.IsNullOrEmpty( history.ProtectedMobile ) == false || string.IsNullOrEmpty( history.RealNumber ) == false )
                        {
                            _HistoryDic[ history.HouseId ] = history;
                        }
                    }

                    HouseClientHelper.MainFormShell.MainForm.Invoke( new MethodInvoker( () =>
                     {
                         // A real number is shown as dialable from any phone. Otherwise the
                         // protected number is shown, with instructions naming the account mobile
                         // that GetPhone returned rather than _58MobileNO.
                         if ( string.IsNullOrEmpty( history.RealNumber ) )
                         {
                             label_Instructions.Text = string.Format( _Format_Instructions, history._58AccountMobile );
                             this.label_Result.Text = history.ProtectedMobile;
                         }
                         else
                         {
                             label_Instructions.Text = "获取的电话为真实号码，可用任意电话拨打";
                             this.label_Result.Text = history.RealNumber;
                         }
                     } ) );
                }
                catch ( Exception ex )
                {
                    HouseClientHelper.MainFormShell.MainForm.Invoke( new MethodInvoker( () =>
                    {
                        this.label_Result.Text = ex.Message;
                    } ) );
                }
            }, null );
        }

        /// <summary>
        /// Abort exceptions are swallowed. The field is not cleared, so a later call aborts the
        /// same thread again.
        /// </summary>
        private void LoadMobileNOStop()
        {
            if ( _thread_loadMobileNO != null )
            {
                try
                {
                    _thread_loadMobileNO.Abort();
                }
                catch
                {
                }
            }
        }


        #endregion
        #region 事件
        private void button_SendSms_Click( object sender, EventArgs e )
        {
            SendBindSmsStart();
        }

        private void button_Submit_Click( object sender, EventArgs e )
        {
            SubmitLoginStart();
        }

        /// <summary>
        /// Shows the bind panel again while keeping the current binding until a new login succeeds.
        /// </summary>
        private void linkLabel_Bind_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            ShowBind( true );
        }
        #endregion

        #region 验证码相关
        /// <summary>
        /// Runs a 60-second countdown on the SMS button from a worker thread, then re-enables it.
        /// Invoke failures, for example after the form closes, are ignored so the loop keeps going.
        /// </summary>
        private void SetSendSmsWait()
        {
            _thread_waitSms = PostThreadManager.Instace.GetUseThread( () =>
             {
                 // Invoke is synchronous, so each update shows the current value: "发送短信(60)" down
                 // to "发送短信(1)", then plain "发送短信" about 60 s later.
                 int wait = 60;
                 while ( wait > 0 )
                 {
                     try
                     {
                         HouseClientHelper.MainFormShell.MainForm.Invoke( new MethodInvoker( () =>
                         {
                             this.button_SendSms.Enabled = false;
                             this.button_SendSms.Text = string.Format( "发送短信({0})", wait );
                         } ) );
                     }
                     catch
                     {
                     }
                     System.Threading.Thread.Sleep( 1000 );
                     wait--;
                 }

                 try
                 {
                     HouseClientHelper.MainFormShell.MainForm.Invoke( new MethodInvoker( () =>
                     {
                         this.button_SendSms.Enabled = true;
                         this.button_SendSms.Text = string.Format( "发送短信" );
                     } ) );

                 }
                 catch
                 {
                 }
             }, null );
        }



        /// <summary>
        /// Step one of binding: starts an SMS login for the typed mobile. The login flow's
        /// image-code prompt is treated as "SMS sent", and login failures turn into
        /// SendSmsResult(false, ...).
        /// </summary>
        private void SendBindSmsStart()
        {
            string mobile = this.txt_Mobile.Text.Trim();
            if ( string.IsNullOrEmpty( mobile ) )
            {
                label_Result.Text = "手机号不能为空";
                return;
            }

            // Submit is enabled now because _housePost is configured by the lines below. The send
            // button comes back through the countdown or through SendBindSmsStop.
            button_SendSms.Enabled = false;
            button_Submit.Enabled = true;
            _housePost = new PostTC58();
            _housePost.TryLoginUrl = TC58Config.LoginUrl;
            _housePost.InvokeControl = HouseClientHelper.MainFormShell.MainForm;
            _housePost.UseSmsLogin = true;
            _housePost.EnabledSmsLogin = true;
            _housePost.CurrentSiteUser = new SiteUserInfo() { SiteName = "58agent", UserName = mobile, LoginModel = 2 };
            // When the login flow asks for a code, the countdown starts and the flow's hint is
            // shown.
            _housePost.UserInputImageCode = args =>
            {
                SendSmsResult( true, args.Hint );
            };

            // A successful login is handled in LoginResult after SubmitLoginStart, so only
            // failures are acted on here.
            _housePost.LoginCallback = ( isLogin, msg ) =>
            {
                if ( isLogin )
                {
                }
                else
                {
                    msg = string.IsNullOrEmpty( msg ) ? "验证失败" : FFHelper.ClearStrings( msg, "\r\n", "\r", "\n" );
                    SendSmsResult( false, msg );
                }
            };

            // Login runs off the UI thread. Its exceptions go to LoginResult, which shows the
            // message and re-enables submit.
            PostThreadManager.Instace.GetUseThread( () =>
            {
                try
                {
                    _housePost.Login( _housePost.CurrentSiteUser.UserName, _housePost.CurrentSiteUser.Password, ( isLogin, msg ) =>
                    {
                        try
                        {
                            // A message containing "图形" is replaced with a message asking the user
                            // to try again later, and sending is reset.
                            if ( FFHelper.ContainsString( msg, "图形" ) )
                            {
                                msg = "获取验证码次数过多 或 提交验证码错误次数过多\r\n请稍后再试";
                                SendSmsResult( false, msg );
                            }
                        }
                        catch ( Exception ex )
                        {
                            RemindLogManager.Error( "SendBindSmsStart error", ex );
                        }
                    } );
                }
                catch ( Exception ex )
                {
                    LoginResult( false, ex.Message );
                }
            }, null );

        }

        /// <summary>
        /// Aborts the countdown and resets the button on the main form's UI thread, so it can be
        /// called from worker callbacks.
        /// </summary>
        private void SendBindSmsStop()
        {
            if ( _thread_waitSms != null )
            {
                try
                {
                    _thread_waitSms.Abort();
                }
                catch
                {
                }
            }
            HouseClientHelper.MainFormShell.MainForm.Invoke( new MethodInvoker( () =>
            {
                this.button_SendSms.Text = string.Format( "发送短信" );
                this.button_SendSms.Enabled = true;
            } ) );

        }

        /// <summary>
        /// Step two of binding: passes the typed SMS code into the login started by
        /// SendBindSmsStart and routes every outcome to LoginResult.
        /// </summary>
        private void SubmitLoginStart()
        {
            // Only emptiness is checked, so surrounding spaces are passed on as typed.
            string smsCode = this.txt_Sms.Text;
            if ( string.IsNullOrEmpty( smsCode ) )
            {
                label_Result.Text = "请输入动态码";
                return;
            }
            // Every failure path in LoginResult re-enables submit, so the user can retry after a
            // wrong code.
            button_Submit.Enabled = false;

            _thread_Login = PostThreadManager.Instace.GetUseThread( () =>
            {
                try
                {
                    _housePost.InputImageCodeCallback( smsCode, ( result, msg ) =>
                     {
                         try
                         {
                             if ( result )
                             {
                                 LoginResult( true, string.Empty );
                             }
                             else
                             {
                                 msg = string.IsNullOrEmpty( msg ) ? "验证失败" : FFHelper.ClearStrings( msg, "\r\n", "\r", "\n" );
                                 LoginResult( false, msg );
                             }
                         }
                         catch ( Exception ex )
                         {
                             RemindLogManager.Error( "SubmitLoginStart", ex );
                             LoginResult( false, ex.Message );
                         }
                     } );
                }
                catch ( Exception ex )
                {
                    LoginResult( false, ex.Message );
                }

            }, null );
        }

        /// <summary>
        /// Called from login callbacks on non-UI threads. Success starts the 60-second wait,
        /// failure stops it, and either way msg is shown.
        /// </summary>
        private void SendSmsResult( bool isSuccess, string msg )
        {
            try
            {
                if ( isSuccess )
                {
                    SetSendSmsWait();

                }
                else
                {
                    SendBindSmsStop();
                }
                HouseClientHelper.MainFormShell.MainForm.Invoke( new MethodInvoker( () =>
                 {
                     label_Result.Text = msg;
                 } ) );

            }
            catch ( Exception ex )
            {
                label_Result.Text = ex.Message;
            }

        }

        /// <summary>
        /// On success, gets the PPU cookie from the finished login and stores the binding on the
        /// server. Only then does it update the static account, clear the history and start a new
        /// lookup. Any failure re-enables submit and shows the message.
        /// </summary>
        private void LoginResult( bool isSuccess, string msg )
        {
            try
            {
                if ( isSuccess )
                {
                    Cookie ppuCookie = _housePost.PostHelper.FindCookie( "http://post.58.com/", "PPU" );
                    if ( ppuCookie == null )
                    {
                        throw new Exception( "登录状态获取失败" );
                    }
                    string mobileNO = _housePost.CurrentSiteUser.UserName;
                    string ppu = ppuCookie.Value;


                    JsonReqArgsV3 reqArgs = new JsonReqArgsV3();
                    reqArgs.Set( "MobileNO", mobileNO );
                    reqArgs.Set( "PPU", ppu );

                    // Sends the same MobileNO and PPU pair that LoadTC58Account reads back in
                    // later sessions.
                    string url = CouldHelper.GetRequestUrl(
              string.Format( StringResource.ServerHost + "handler/RelatedTC58AccountHandler.ashx?o=bind" ) ).Replace( "ischeck=1", "ischeck=0" );
                    JsonRespArgsV3 resp = JsonHttp.Post( url, reqArgs );
                    if ( resp.GetResultCode() == 200 )
                    {
                        HouseClientHelper.MainFormShell.MainForm.Invoke( new MethodInvoker( () =>
                        {
                            this.panel_Bind.Visible = false;
                        } ) );

                        // Statics change only after the server accepts the binding, so a failed
                        // bind keeps the previous account.
                        _58MobileNO = mobileNO;
                        _PPU = ppu;
                        // Cached lookups were made with the previous account, so they are dropped
                        // before LoadMobileNOStart.
                        _HistoryDic.Clear();

                        LoadMobileNOStart();
                    }
                    else
                    {
                        throw new Exception( "绑定帐号失败" );
                    }
                }
                else
                {
                    // Failure message from the login or from an exception in the login threads.
                    // Re-enabling submit lets the user try the code again.
                    HouseClientHelper.MainFormShell.MainForm.Invoke( new MethodInvoker( () =>
                        {
                            this.label_Result.Text = msg;
                            this.button_Submit.Enabled = true;
                        } ) );
                }


            }
            catch ( Exception ex )
            {
                // Covers a missing cookie, a rejected bind and network errors.
                HouseClientHelper.MainFormShell.MainForm.Invoke( new MethodInvoker( () =>
                {
                    button_Submit.Enabled = true;
                    this.label_Result.Text = ex.Message;
                } ) );
            }
        }
        #endregion
    }
}
