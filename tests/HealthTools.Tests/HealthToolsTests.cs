using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using PhoneHost;
using Xunit;

namespace HealthTools.Tests
{
    // Drives the app as the phone does: taps, typing and the back key on what the page shows.
    public class HealthToolsTests
    {
        /// <summary>
        /// Console.SetOut sends every later Console write here, so the "MessageBox: " and "Mail: "
        /// lines that the stubs print can be searched with Contains.
        /// </summary>
        readonly StringWriter output = new StringWriter();
        readonly App app;

        public HealthToolsTests()
        {
            Console.SetOut(output);
            // Start launches the app and navigates to the manifest's start page, which the first
            // test checks is Main.
            app = Phone.Start();
        }

        FrameworkElement Page
        {
            get { return (FrameworkElement)app.RootFrame.Content; }
        }

        void Tap(string name)
        {
            // Find gives null when neither an x:Name nor a shown text matches, and the tap then
            // throws, failing the test.
            Phone.Find(app, name).SimulateTap();
        }

        string Calculate(string tile, string sex, params (string Box, string Text)[] typed)
        {
            Tap(tile);
            if (sex != null)
                Tap(sex);
            foreach (var (box, text) in typed)
                ((TextBox)Page.FindName(box)).Text = text;
            Tap("btnOk");
            return ((TextBlock)Page.FindName("txtbMsg")).Text;
        }

        string Bmi(string height, string weight)
        {
            return Calculate("BMI", null, ("txtHeight", height), ("txtWeight", weight));
        }

        string BodyFat(string sex, string weight, string waist)
        {
            return Calculate("BodyFat", sex, ("txtWeight", weight), ("txtWaistline", waist));
        }

        [Fact]
        public void StartShowsMainWithItsTilesAndArticle()
        {
            Assert.IsType<TransitionFrame>(app.RootVisual);
            Assert.IsType<Main>(app.RootFrame.Content);
            var tiles = Page.Tree().OfType<HubTile>().ToList();
            Assert.Equal(new[] { "BMI指数", "脂肪率", "标准体重", "添加功能" }, tiles.Select(tile => tile.Title));
            Assert.Equal(new[] { "体质怎样，测测BMI指数吧~", "Now，赶紧测测脂肪率", "测试标准体重哦", "有待添加的功能" }, tiles.Select(tile => tile.Message));
            Assert.StartsWith("　　在了解什么是「理想体重」前", ((TextBlock)Page.FindName("txtmsgs")).Text);
        }

        [Fact]
        public void TilesOpenTheirPagesAndBackReturnsToMain()
        {
            foreach (var (tile, page) in new[] { ("BMI", typeof(BMIIindex)), ("BodyFat", typeof(PercentageOfBodyFat)), ("StandarW", typeof(StandardWeight)) })
            {
                ((TextBlock)Page.FindName("txtmsgs")).Text = "";
                Tap(tile);
                Assert.IsType(page, app.RootFrame.Content);
                app.RootFrame.GoBack();
                Assert.IsType<Main>(app.RootFrame.Content);
                Assert.NotEqual("", ((TextBlock)Page.FindName("txtmsgs")).Text);
            }
            // Tapping Next keeps Main shown and leaves the back stack empty, so this tile opens no
            // page.
            Tap("Next");
            Assert.IsType<Main>(app.RootFrame.Content);
            Assert.False(app.RootFrame.CanGoBack);
        }

        [Fact]
        public void BmiShowsIndexAndBand()
        {
            // 70 kg over 1.75 m squared is 70 / 3.0625 = 22.857, shown rounded to 22.86.
            Assert.Equal("您的BMI指数为：\t22.86\n肥胖前期的征兆，运动吧，要知道，我可还是名业余足球运动员呢！\n", Bmi("175", "70"));
        }

        [Fact]
        public void BodyFatShowsRateAndBand()
        {
            Assert.Equal("大哥，根据我的计算，您的脂肪率：\n23.03%\n哇~  \n恭喜，目前您的身体非常健康，继续保持！", BodyFat("rBtn_man", "70", "90"));
        }

        [Fact]
        public void StandardWeightShowsWeightAndBands()
        {
            // For a man of 180 the weight is 70, and the other figures are 0.9, 1.1, 1.2 and 0.8
            // times it: 63, 77, 84 and 56.
            Assert.Equal("哈哈~_~ \n  您的标准体重就是:\n\t70kg\n合理范围：63—77kg\n"
                + "如果你的体重大于84kg,就是意味着你太胖了，立马减肥咯~\n如果你的体重在77kg和84kg之间，那也就是说你体重过重了，注意点饮食。\n"
                + "体重不能过重，也可不能过轻啊！如果你体重在56kg和63kg之间，说明体重过轻了。要是小于56kg,实在太瘦啦~\n\n\n",
                Calculate("StandarW", "rBtn_man", ("txtHeight", "180")));
        }

        [Fact]
        public void MailFeedbackOpensComposer()
        {
            // The mail link is found by the text it shows.
            Tap("邮件反馈");
            Assert.Contains("Mail: To feedback@mail.example, Subject 健康小工具", output.ToString());
        }

        [Fact]
        public async Task LoadBookHandsTextFileToCallback()
        {
            // The file must be in isolated storage before LoadBook runs; the ten-second limit
            // fails a callback that never comes instead of hanging.
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            using (var writer = new StreamWriter(store.CreateFile("TextFile.txt")))
                writer.Write("体重的变化");
            var read = new TaskCompletionSource<string>();
            Main.LoadBook(read.SetResult);
            Assert.Equal("体重的变化", await read.Task.WaitAsync(TimeSpan.FromSeconds(10)));
        }

        [Theory]
        [InlineData("175", "45", "知道什么叫做皮包骨")]
        [InlineData("175", "52", "你饿得有点久了")]
        [InlineData("175", "60", "亲，还未达标哦")]
        [InlineData("100", "22", "这体重，跟我一样")]
        [InlineData("175", "88", "挺重了")]
        [InlineData("175", "100", "听说，太胖太胖的人")]
        [InlineData("150", "100", "You,哪里来的？")]
        public void BmiBands(string height, string weight, string message)
        {
            Assert.Contains("\n" + message, Bmi(height, weight));
        }

        [Theory]
        [InlineData("rBtn_man", "73", "5.06", "我想，您可能输入错误的数据了！")]
        [InlineData("rBtn_man", "80", "12.46", "必要脂肪")]
        [InlineData("rBtn_man", "81", "13.51", "瞧你这身材")]
        [InlineData("rBtn_man", "88", "20.91", "哇~  \n恭喜")]
        [InlineData("rBtn_man", "91.4", "24.51", "您是不是经常吃零食")]
        [InlineData("rBtn_man", "98", "31.49", "看来，您要吧所有吃的都分给我了")]
        [InlineData("rBtn_women", "55", "1.48", "我想，您可能输入错误的数据了！")]
        [InlineData("rBtn_women", "57", "3.95", "这位美女，爱美之心人皆有")]
        [InlineData("rBtn_women", "58", "5.18", "美女，您真美")]
        [InlineData("rBtn_women", "65", "13.82", "健健康康才是最好的！")]
        [InlineData("rBtn_women", "68", "17.52", "您好可爱哦")]
        [InlineData("rBtn_women", "74.5", "25.53", "会不会有人说您很可爱呢")]
        // The rates from 13.51 on lie between two whole-number band ends.
        public void BodyFatBandsForEachSex(string sex, string waist, string rate, string message)
        {
            // Weight is fixed per sex, 70 for a man and 60 for a woman, so only the waist moves
            // the rate.
            string shown = BodyFat(sex, sex == "rBtn_man" ? "70" : "60", waist);
            Assert.StartsWith(sex == "rBtn_man" ? "大哥" : "姐", shown);
            Assert.Contains("：\n" + rate + "%\n" + message, shown);
        }

        [Fact]
        public void StandardWeightForAWoman()
        {
            string shown = Calculate("StandarW", "rBtn_women", ("txtHeight", "170"));
            // 170 gives 60 kg, and 0.9, 1.1, 1.2 and 0.8 times 60 give 54, 66, 72 and 48.
            Assert.StartsWith("哈哈~_~ \n  您的标准体重就是:\n\t60kg\n合理范围：54—66kg\n如果你的体重大于72kg", shown);
            Assert.Contains("要是小于48kg", shown);
        }

        [Fact]
        public void StandardWeightWithNoSexShowsMessageAndNoFigures()
        {
            // With no sex picked, txtbMsg stays empty and the refusal comes only as a message box
            // line.
            Assert.Equal("", Calculate("StandarW", null, ("txtHeight", "170")));
            Assert.Contains("MessageBox: 要选择性别啊！", output.ToString());
        }

        [Theory]
        [InlineData("BMI", "", "请输入您的身高体重好吗？")]
        [InlineData("BodyFat", "", "您没输信息，我怎么计算呢？")]
        [InlineData("StandarW", "", "哇~您还没输入体重哦！")]
        [InlineData("BMI", "abc", "请输入您的身高体重好吗？", "txtHeight", "txtWeight")]
        [InlineData("BodyFat", "9o", "您没输信息，我怎么计算呢？", "txtWeight", "txtWaistline")]
        [InlineData("StandarW", "1.7.0", "哇~您还没输入体重哦！", "txtHeight")]
        public void EmptyFieldOrTextThatIsNoNumberIsRefused(string tile, string text, string message, params string[] boxes)
        {
            // Rows with no boxes type nothing, so every box keeps its starting empty text.
            Assert.Equal("", Calculate(tile, null, boxes.Select(box => (box, text)).ToArray()));
            Assert.Contains("MessageBox: " + message, output.ToString());
        }

        [Theory]
        [InlineData("40", "70")]
        [InlineData("300", "70")]
        [InlineData("175", "10")]
        [InlineData("175", "250")]
        public void BmiOutOfRangeIsRefused(string height, string weight)
        {
            Assert.Equal("", Bmi(height, weight));
            Assert.Contains("MessageBox: 想玩啊~才不跟你玩呢", output.ToString());
        }

        [Fact]
        public void BodyFatWithNoSexChangesNothing()
        {
            // Unlike the standard weight page, this page with no sex picked shows neither a result
            // nor a message box.
            Assert.Equal("", BodyFat(null, "70", "90"));
            Assert.DoesNotContain("MessageBox", output.ToString());
        }
    }
}
