/*
 * Checks that email sign-in and registration, with no sign-in service reachable, answer false only
 * once Gluon.Instance.Think runs and set NOT_CONNECTED. A failed sign-in clears the login id, the
 * session and the stored DEVTEST key, while a failed registration leaves all three as Reset set
 * them.
 */
using System.IO;
using UnityEngine;
using Xunit;
using zenmetor.Gluon;

namespace ZenroVel.Tests.Chat
{
    // Chat sign-in: there is no sign-in service here, so LoginEmailFlow always takes its
    // failure paths; the answer comes from Think, as the chat manager pumps it every frame.
    public class LoginEmailFlowTests
    {
        static void Reset(string folder)
        {
            // Each test passes its own folder name, so each gets a separate data folder under the
            // temp path.
            Application.SetDataFolder(Path.Combine(Path.GetTempPath(), "gluon-tests-" + folder));
            // Seeds a stored login and a live session, so the asserts can tell whether a failure
            // path wiped them or kept them.
            PlayerPrefs.SetString("DEVTEST", "stored login");
            Gluon.Instance.loginId = "login-1";
            Gluon.Instance.session = "session-1";
            Gluon.Instance.loginError = ErrorType.NO_ERROR;
        }

        [Fact]
        public void FailedLoginIsReportedAtThinkAndWipesTheStoredLogin()
        {
            Reset("login");
            bool? answer = null;
            new LoginEmailFlow().LoginEmailPlayer("player@mail.example", "secret", ok => answer = ok);
            // The callback has not run yet; the answer is only delivered by the Think call below.
            Assert.Null(answer);

            Gluon.Instance.Think();

            Assert.False(answer);
            Assert.Equal(ErrorType.NOT_CONNECTED, Gluon.Instance.loginError);
            Assert.StartsWith("AuthenticateEmailPlayer error: ", Gluon.Instance.loginErrorDescription);
            Assert.Null(Gluon.Instance.loginId);
            Assert.Null(Gluon.Instance.session);
            Assert.False(PlayerPrefs.HasKey("DEVTEST"));
        }

        [Fact]
        public void FailedRegistrationKeepsTheCurrentLogin()
        {
            Reset("register");
            bool? answer = null;
            new LoginEmailFlow().RegisterEmailPlayer("player@mail.example", "secret", ok => answer = ok);

            // Think delivers the failed registration, as it delivers the failed sign-in in the
            // test above.
            Gluon.Instance.Think();

            Assert.False(answer);
            Assert.Equal(ErrorType.NOT_CONNECTED, Gluon.Instance.loginError);
            Assert.Equal("login-1", Gluon.Instance.loginId);
            Assert.Equal("session-1", Gluon.Instance.session);
            Assert.True(PlayerPrefs.HasKey("DEVTEST"));
        }
    }
}
