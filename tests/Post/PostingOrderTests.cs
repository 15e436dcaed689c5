using System;
using System.Collections.Generic;
using System.Text;
using Xunit;

namespace HouseClient.Tests.Post
{
    /// <summary>
    /// How a poster ends an item or a login (HousePostBase): exactly one result per item, taken from
    /// the first of ItemPostStop / PostNext / DoNext; DoNext during a login fails the login and closes
    /// the captcha prompt.
    /// </summary>
    public class PostingOrderTests
    {
        /// <summary>A site whose steps are given by the test.</summary>
        private class ScriptedPost : HousePostBase
        {
            public System.Action<ScriptedPost> OnLogin;
            public System.Action<ScriptedPost> OnPost;

            public ScriptedPost()
                : base(Encoding.UTF8)
            {
            }

            protected override void LoginProc()
            {
                OnLogin(this);
            }

            protected override void PostHouseData()
            {
                OnPost(this);
            }

            public void Stop(HousePostStatus status)
            {
                ItemPostStop(status);
            }

            public void Next(string msg)
            {
                PostNext(msg);
            }

            public void NoReply()
            {
                DoNext();
            }

            public void AskCode(Action<bool, string> dialog)
            {
                InputImageCodeCallbackHandler = dialog;
            }
        }

        private static List<HousePostStatus> Post(System.Action<ScriptedPost> step)
        {
            ScriptedPost poster = new ScriptedPost();
            poster.OnPost = step;
            List<HousePostStatus> results = new List<HousePostStatus>();
            poster.BeginPost(new HouseData(), results.Add);
            return results;
        }

        [Fact]
        public void TheFirstSignalEndsTheItemAndLaterOnesAreIgnored()
        {
            List<HousePostStatus> results = Post(p =>
            {
                p.Stop(HousePostStatus.Create(true, "http://site/house/7.html", "7"));
                p.Next("不该算");
                p.NoReply();
            });

            HousePostStatus status = Assert.Single(results);
            Assert.True(status.IsSuccess);
            Assert.Equal("http://site/house/7.html", status.Url);
            Assert.Equal("7", status.RefId);
        }

        [Theory]
        [InlineData("next", "小区不存在", "小区不存在")]
        [InlineData("next", "", StringResource.FormError)]
        [InlineData("noreply", null, HousePostBase.NoResponseMessage)]
        [InlineData("throw", "boom", "boom")]
        public void AFailedItemCarriesItsReason(string how, string msg, string expected)
        {
            List<HousePostStatus> results = Post(p =>
            {
                switch (how)
                {
                    case "next":
                        p.Next(msg);
                        break;
                    case "noreply":
                        p.NoReply();
                        break;
                    default:
                        throw new InvalidOperationException(msg);
                }
            });

            HousePostStatus status = Assert.Single(results);
            Assert.False(status.IsSuccess);
            Assert.Equal(expected, status.Message);
        }

        [Fact]
        public void NoReplyDuringLoginFailsTheLoginAndClosesTheCaptchaPrompt()
        {
            ScriptedPost poster = new ScriptedPost();
            List<string> dialog = new List<string>();
            poster.OnLogin = p =>
            {
                p.AskCode((close, text) => dialog.Add(close + ":" + text));
                p.NoReply();
            };
            List<string> logins = new List<string>();
            poster.LoginCallback = (ok, text) => logins.Add("set " + ok);

            poster.Login("u", "p", (ok, text) => logins.Add(ok + ":" + text));

            Assert.Equal(new List<string> { "True:" }, dialog);
            Assert.Equal(new List<string> { "set False", "False:" + HousePostBase.NoResponseMessage }, logins);
            Assert.False(poster.IsLogin);
            Assert.Equal("u", poster.CurrentSiteUser.UserName);
        }

        [Fact]
        public void NoReplyAfterALoginFailsOnlyTheItem()
        {
            ScriptedPost poster = new ScriptedPost();
            poster.OnLogin = p => p.LoginCallback(true, string.Empty);
            poster.OnPost = p => p.NoReply();
            bool? login = null;
            poster.Login("u", "p", (ok, text) => login = ok);
            List<HousePostStatus> results = new List<HousePostStatus>();

            poster.BeginPost(new HouseData(), results.Add);

            Assert.True(login);
            Assert.True(poster.IsLogin);
            Assert.False(Assert.Single(results).IsSuccess);
        }
    }
}
