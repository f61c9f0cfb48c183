/*
 * Runs Messages against a local server fixture that serves a messages.xml written by each test,
 * and checks which messages its polling raises through ShowMessage. Handlers may run on a thread
 * other than the test's, so they lock the shared lists or use Interlocked, and the tests wait with
 * SpinWait and sleeps before asserting. The first test also runs a second Messages against the
 * same server to check that a handled display-once message stays handled across runs. The second
 * test stops polling from inside a handler.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using eldefen.Common.ProductMessages;
using Xunit;

namespace eldefen.Tests
{
    /// <summary>
    /// Being in this collection keeps xUnit from running these tests in parallel with the
    /// collection's other tests.
    /// </summary>
    [Collection("XSitesDesktop")]
    public class MessagesTests
    {
        [Fact]
        public void Poll_ShowsMessagesInTheirDateWindow_AndNotAgainOnceHandled()
        {
            using (XSitesServerFixture oServer = new XSitesServerFixture())
            {
                string strNow = DateTime.Now.ToString("s");
                // For product 7 there are messages 1, 2 and 3: the date window of 2 closed in
                // 2001, that of 3 runs to 2099, and 1 has no dates and is display-once, so only 1
                // and 3 are expected. Message 4 belongs to product 8.
                File.WriteAllText(Path.Combine(oServer.DataDir, "messages.xml"), "<messages>"
                    + "<message id='1' type='2' product='7' displaytype='1' displayonce='1' preventload='0' position='1' title='Start' page='http://127.0.0.1/a.html' windowsize='300x100' closebutton='1' start='' end='' text='' />"
                    + "<message id='2' type='2' product='7' displaytype='4' displayonce='0' preventload='0' position='0' title='Over' page='http://127.0.0.1/b.html' windowsize='' closebutton='0' start='2001-01-01T00:00:00' end='2001-02-01T00:00:00' text='' />"
                    + "<message id='3' type='2' product='7' displaytype='4' displayonce='0' preventload='1' position='0' title='Now' page='http://127.0.0.1/c.html' windowsize='bad' closebutton='0' start='2001-01-01T00:00:00' end='2099-01-01T00:00:00' text='' />"
                    + "<message id='4' type='2' product='8' displaytype='1' displayonce='0' preventload='0' position='1' title='Other product' page='' windowsize='' closebutton='0' start='' end='' text='' />"
                    + "</messages>");
                ProductMessageTests.PointProductMessagesAt(oServer.Server.ProductMessagesUrl, 1);

                List<HTMLMessage> oShown = new List<HTMLMessage>();
                List<Exception> oErrors = new List<Exception>();
                using (Messages oMessages = new Messages(7, 7, 1001))
                {
                    // Setting Handled marks the message as handled; the test expects handled IDs
                    // to be sent back with later polls.
                    oMessages.ShowMessage += delegate(object sender, ShowMessageEventArgs e) { lock (oShown) oShown.Add((HTMLMessage)e.Message); e.Handled = true; };
                    oMessages.MessageError += delegate(object sender, MessageErrorEventArgs e) { lock (oErrors) oErrors.Add(e.Exception); };
                    oMessages.Start();

                    // Seeing message 3 shows a poll has been processed; up to 10 s is allowed.
                    Assert.True(SpinWait.SpinUntil(() => { lock (oShown) return oShown.Any(m => m.MessageID == 3); }, 10000));
                    // The pause lets the rest of that poll's messages arrive before the count is
                    // taken.
                    Thread.Sleep(500);
                    int nAfterFirstPoll;
                    lock (oShown) nAfterFirstPoll = oShown.Count;
                    // Leaves time for further polls; if any of them repeated a message, the count
                    // would grow past nAfterFirstPoll.
                    Thread.Sleep(2500);
                    oMessages.Stop();

                    lock (oShown)
                    {
                        Assert.Empty(oErrors);
                        // Each shows once, though a Start message is also in the Loop dictionary.
                        Assert.Equal(new[] { 1, 3 }, oShown.Select(m => m.MessageID).OrderBy(n => n).ToArray());
                        // Handled IDs go back with every poll, so nothing comes twice from later polls.
                        Assert.Equal(nAfterFirstPoll, oShown.Count);
                        HTMLMessage oStart = oShown.First(m => m.MessageID == 1);
                        Assert.Equal("Start", oStart.MessageTitle);
                        Assert.Equal(new System.Drawing.Size(300, 100), oStart.WindowSize);
                        HTMLMessage oNow = oShown.First(m => m.MessageID == 3);
                        Assert.True(oNow.PreventLoad);
                        // Message 3's windowsize 'bad' does not parse and is expected to come out
                        // as 700x500, while message 1's '300x100' is kept as given.
                        Assert.Equal(new System.Drawing.Size(700, 500), oNow.WindowSize);
                        // Emptied so that the second run's list holds only what that run shows.
                        oShown.Clear();
                    }
                }
                // The next run: the display-once message the passport handled does not come again.
                using (Messages oMessages = new Messages(7, 7, 1001))
                {
                    oMessages.ShowMessage += delegate(object sender, ShowMessageEventArgs e) { lock (oShown) oShown.Add((HTMLMessage)e.Message); e.Handled = true; };
                    oMessages.Start();
                    // Waiting for message 3 makes sure a poll happened before checking that
                    // message 1 stayed away.
                    Assert.True(SpinWait.SpinUntil(() => { lock (oShown) return oShown.Any(m => m.MessageID == 3); }, 10000));
                    Thread.Sleep(500);
                    oMessages.Stop();
                    lock (oShown) Assert.DoesNotContain(oShown, m => m.MessageID == 1);
                }
            }
        }

        // Stop called while a poll runs (here from its ShowMessage handler) ends the polling: no later poll
        // shows the message again.
        [Fact]
        public void Stop_DuringAPoll_EndsPolling()
        {
            using (XSitesServerFixture oServer = new XSitesServerFixture())
            {
                File.WriteAllText(Path.Combine(oServer.DataDir, "messages.xml"), "<messages>"
                    + "<message id='3' type='2' product='7' displaytype='4' displayonce='0' preventload='0' position='0' title='Now' page='http://127.0.0.1/c.html' windowsize='' closebutton='0' start='2001-01-01T00:00:00' end='2099-01-01T00:00:00' text='' />"
                    + "</messages>");
                ProductMessageTests.PointProductMessagesAt(oServer.Server.ProductMessagesUrl, 1);
                int nShown = 0;
                using (Messages oMessages = new Messages(7, 7, 1001))
                {
                    // The handler counts and then calls Stop from inside the poll; Interlocked
                    // keeps the count correct when it runs off the test thread.
                    oMessages.ShowMessage += delegate(object sender, ShowMessageEventArgs e) { Interlocked.Increment(ref nShown); oMessages.Stop(); };
                    oMessages.Start();
                    Assert.True(SpinWait.SpinUntil(() => nShown > 0, 10000));
                    // Leaves time for further polls; a count still at 1 shows that none of them
                    // showed the message again after Stop.
                    Thread.Sleep(2500);
                    Assert.Equal(1, nShown);
                }
            }
        }
    }
}
