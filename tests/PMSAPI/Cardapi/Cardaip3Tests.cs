using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using PMSAPI.Cardapi;
using Xunit;

namespace Program.Tests.PMSAPI.Cardapi
{
    /// <summary>
    /// 身份证阅读器控件，读 cardapi3.dll 替身上的卡（CARDAPI3_CARD 指向的卡文件与照片）
    /// </summary>
    [Collection("cardapi3.dll")]
    public class Cardaip3Tests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "idcard-" + Guid.NewGuid().ToString("N"));
        private readonly string card;
        /// <summary>
        /// Saved so Dispose can put back whatever card path the environment held before this test.
        /// </summary>
        private readonly string oldCard = Environment.GetEnvironmentVariable("CARDAPI3_CARD");

        public Cardaip3Tests()
        {
            Directory.CreateDirectory(dir);
            card = Path.Combine(dir, "card.txt");
            Environment.SetEnvironmentVariable("CARDAPI3_CARD", card);
            // 102×126 is checked again when the scanned photo is decoded, so both sizes must
            // change together.
            using (Bitmap photo = new Bitmap(102, 126))
            using (Graphics g = Graphics.FromImage(photo))
            {
                g.Clear(Color.LightBlue);
                g.FillEllipse(Brushes.Gray, 21, 20, 60, 60);
                photo.Save(Path.Combine(dir, "photo.bmp"), ImageFormat.Bmp);
            }
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("CARDAPI3_CARD", oldCard);
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// 把一张卡放到阅读器上（整个文件一次换上）
        /// </summary>
        private void PutCard(string name, string photo = "photo.bmp")
        {
            // Written to a side file and moved into place so the polling reader never sees a
            // half-written card. File.Move fails when the target exists, hence the delete first.
            string temp = card + ".tmp";
            File.WriteAllText(temp, "name=" + name + "\nsex=男\nnation=汉\nbirthday=19800512\naddress=上海市黄浦区南京东路100号\n"
                + "cardId=310101198005120011\npolice=上海市公安局黄浦分局\nvalidStart=20200101\nvalidEnd=20400101\nsexCode=1\nnationCode=01\nphoto=" + photo + "\n", new UTF8Encoding(false));
            if (File.Exists(card))
                File.Delete(card);
            File.Move(temp, card);
        }

        [Fact]
        public void StartPollsWithoutACardAndRaisesOnScanningIDCardOnceForACardPutOnTheReader()
        {
            Cardaip3ActiveX reader = new Cardaip3ActiveX { DirectoryName = dir + "/images/" };
            BlockingCollection<Tuple<string, object>> scanned = new BlockingCollection<Tuple<string, object>>();
            reader.OnScanningIDCard += (sender, json, info) => scanned.Add(Tuple.Create(json, info));
            reader.Start();
            try
            {
                // With no card on the reader, nothing is raised within 800 ms, yet polling must
                // still be running.
                Assert.False(scanned.TryTake(out _, 800));
                Assert.False(reader.IsStoped);

                PutCard("张三丰");
                Assert.True(scanned.TryTake(out Tuple<string, object> read, 5000));
                string json = read.Item1;
                Assert.Equal("张三丰", TestOutput.Field(json, "name"));
                Assert.Equal("男", TestOutput.Field(json, "sex"));
                Assert.Equal("汉", TestOutput.Field(json, "nation"));
                Assert.Equal("19800512", TestOutput.Field(json, "birthday"));
                Assert.Equal("上海市黄浦区南京东路100号", TestOutput.Field(json, "address"));
                Assert.Equal("310101198005120011", TestOutput.Field(json, "cardId"));
                Assert.Equal("上海市公安局黄浦分局", TestOutput.Field(json, "police"));
                Assert.Equal("20400101", TestOutput.Field(json, "validEnd"));
                Assert.Equal("310101198005120011", ((Cardapi3.PERSONINFOW)read.Item2).cardId);
                string imagePath = TestOutput.Field(json, "imagePath");
                // Photos are saved under DirectoryName with a name starting with today's date.
                Assert.StartsWith(dir + "/images/" + DateTime.Now.ToString("yyyyMMdd"), imagePath);
                Assert.EndsWith(".jpg", imagePath);
                using (Image photo = Image.FromStream(new MemoryStream(Convert.FromBase64String(TestOutput.Field(json, "imageBuffer")))))
                    Assert.Equal(new Size(102, 126), photo.Size);

                // The same card left on the reader must not raise the event a second time.
                Assert.False(scanned.TryTake(out _, 800));
                Assert.Equal(TestOutput.Field(json, "imageBuffer"), reader.GetCardImageBufferText());
            }
            finally
            {
                reader.Stop();
            }
            // Gives the polling thread time to stop; a card put on afterwards must raise nothing.
            Thread.Sleep(1000);
            PutCard("李四");
            Assert.False(scanned.TryTake(out _, 800));
        }

        [Fact]
        public void AnUnreadablePhotoLeavesTheReaderReadingTheNextCard()
        {
            // A zero-byte photo cannot be decoded. That card must be dropped without an event, and
            // the reader must go on polling.
            File.WriteAllBytes(Path.Combine(dir, "empty.bmp"), new byte[0]);
            Cardaip3ActiveX reader = new Cardaip3ActiveX { DirectoryName = dir + "/empty/" };
            BlockingCollection<string> scanned = new BlockingCollection<string>();
            reader.OnScanningIDCard += (sender, json, info) => scanned.Add(json);
            reader.Start();
            try
            {
                PutCard("钱七", "empty.bmp");
                Assert.False(scanned.TryTake(out _, 1500));
                PutCard("孙八");
                // The longer wait leaves room for the reader to recover from the failed card.
                Assert.True(scanned.TryTake(out string json, 8000));
                Assert.Equal("孙八", TestOutput.Field(json, "name"));
            }
            finally
            {
                reader.Stop();
            }
            // Lets the polling thread end before Dispose deletes the directory.
            Thread.Sleep(1000);
        }

        [Fact]
        public void TheToolbarQueuesACardForThePageOnceAndKeepsWorkingAfterDispose()
        {
            Cardaip3ActiveXUI toolbar = new Cardaip3ActiveXUI { DirectoryName = dir + "/ui/" };
            toolbar.Start();
            string json = null;
            try
            {
                Assert.Null(toolbar.GetCardInfo());
                PutCard("王五");
                // Polls for up to 50 × 100 ms = 5 s for the card to reach the queue.
                for (int i = 0; i < 50 && json == null; i++)
                {
                    Thread.Sleep(100);
                    json = toolbar.GetCardInfo();
                }
                Assert.Equal("王五", TestOutput.Field(json ?? string.Empty, "name"));
                Assert.StartsWith(dir + "/ui/", TestOutput.Field(json, "imagePath"));
                // GetCardInfo takes the card off the queue, so a second call gives null.
                Assert.Null(toolbar.GetCardInfo());
            }
            finally
            {
                toolbar.Dispose();
            }
            Thread.Sleep(1000);

            // A toolbar created after another was disposed must still read cards.
            Cardaip3ActiveXUI next = new Cardaip3ActiveXUI { DirectoryName = dir + "/next/" };
            next.Start();
            try
            {
                PutCard("赵六");
                json = null;
                for (int i = 0; i < 50 && json == null; i++)
                {
                    Thread.Sleep(100);
                    json = next.GetCardInfo();
                }
                Assert.Equal("赵六", TestOutput.Field(json ?? string.Empty, "name"));
            }
            finally
            {
                next.Stop();
            }
        }

        [Fact]
        public void DisposingOneToolbarOnThePageLeavesTheOtherReading()
        {
            Cardaip3ActiveXUI toolbar = new Cardaip3ActiveXUI { DirectoryName = dir + "/page/" };
            // Never started. Disposing it must neither stop the started toolbar nor change its
            // DirectoryName.
            Cardaip3ActiveXUI other = new Cardaip3ActiveXUI();
            toolbar.Start();
            try
            {
                other.Dispose();
                Assert.Equal(dir + "/page/", toolbar.DirectoryName);
                PutCard("周九");
                string json = null;
                for (int i = 0; i < 50 && json == null; i++)
                {
                    Thread.Sleep(100);
                    json = toolbar.GetCardInfo();
                }
                Assert.Equal("周九", TestOutput.Field(json ?? string.Empty, "name"));
            }
            finally
            {
                toolbar.Dispose();
            }
            Thread.Sleep(1000);
        }

        [Fact]
        public void CardsScannedWhileThePageTakesThemAreAllKept()
        {
            Cardaip3ActiveXUI toolbar = new Cardaip3ActiveXUI();
            // Calls the private scan handler directly so cards arrive without a reader; the method
            // name must match the handler in Cardaip3ActiveXUI.
            ScanningIDCardHandler scan = (ScanningIDCardHandler)Delegate.CreateDelegate(typeof(ScanningIDCardHandler), toolbar,
                typeof(Cardaip3ActiveXUI).GetMethod("Cardaip3_OnScanningIDCard", BindingFlags.NonPublic | BindingFlags.Instance));
            // A million cards are queued while this thread takes them concurrently. The counts
            // must match, so none is lost or taken twice.
            const int cards = 1000000;
            Exception error = null;
            Thread reader = new Thread(() =>
            {
                try
                {
                    for (int i = 0; i < cards; i++)
                        scan(toolbar, "{\"cardId\":\"" + i + "\"}", null);
                }
                catch (Exception ex)
                {
                    // Kept for the main thread to assert on, since an unhandled exception on this
                    // thread would end the process rather than fail the test.
                    error = ex;
                }
            });
            int taken = 0;
            try
            {
                reader.Start();
                while (reader.IsAlive)
                    if (toolbar.GetCardInfo() != null)
                        taken++;
                // Drains what was still queued when the scanning thread finished.
                while (toolbar.GetCardInfo() != null)
                    taken++;
                Assert.Null(error);
                Assert.Equal(cards, taken);
            }
            finally
            {
                toolbar.Dispose();
            }
        }
    }
}
