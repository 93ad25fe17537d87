/*
 * Acts as the hub page: three tiles navigate by relative URI to the BMI, body fat and standard
 * weight pages, and Loaded fills the tile captions and a fixed article text. Two readers load
 * TextFile.txt from isolated storage, one straight into txtmsgs and one on a background thread
 * that passes the text to a callback, and a tap opens a prefilled feedback email.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Tasks;

namespace HealthTools
{
    public partial class Main : PhoneApplicationPage
    {
        public Main()
        {
            InitializeComponent();
            // The handlers are attached in the constructor, once per page instance; the Next tile
            // gets text on load but no handler here.
            BMI.Tap += new EventHandler<System.Windows.Input.GestureEventArgs>(BMI_Tap);
            BodyFat.Tap += new EventHandler<System.Windows.Input.GestureEventArgs>(BodyFat_Tap);
            StandarW.Tap += new EventHandler<System.Windows.Input.GestureEventArgs>(StandarW_Tap);
        }

        void StandarW_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            NavigationService.Navigate(new Uri("/StandardWeight.xaml", UriKind.Relative));
        }

        void BodyFat_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            NavigationService.Navigate(new Uri("/PercentageOfBodyFat.xaml", UriKind.Relative));
        }
        /// <summary>
        /// 导航至BMI界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BMI_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            this.NavigationService.Navigate(new Uri("/BMIIindex.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Loaded can fire again when the page returns to the visual tree, so these assignments run
        /// again each time and overwrite txtmsgs, including any text readerTxt put there.
        /// </summary>
        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            BMI.Message = "体质怎样，测测BMI指数吧~";
            BMI.Title = "BMI指数";
            BodyFat.Message = "Now，赶紧测测脂肪率";
            BodyFat.Title = "脂肪率";
            StandarW.Message = "测试标准体重哦";
            StandarW.Title = "标准体重";
            Next.Message = "有待添加的功能";
            Next.Title = "添加功能";
            txtmsgs.Text = "　　在了解什么是「理想体重」前，首先必须认识「体重」的观念。　　所谓「体重」，指的便是「身体所有器官重量的总和」。体重的变化，会直接反映身体长期的热量平衡状态。而体重增加的原因，也会因不同的生理特性，显示体内组织的变化，例如在成长时期，体重会因体内的细胞生长而增加，而在成年时期，体重增加的主要原因是体内的脂肪组织增多及体脂肪增加。\n　　人体的组成份包括有水分、骨骼组织、脂肪组织、与非脂肪组织或称为瘦肉组织。这些组成的分配比例因性别而异，且随年龄而变化。通常女性的脂肪组织较多，而男性的瘦肉组织较多；幼年期水分较多，而随着年龄增长，脂肪组织逐渐增多。\n　　体重的变化反映身体的热量平衡状态，也代表身体组成份的变化。成长时阶段各种组织的细胞数目增多，细胞变大，各种成份增多。成年时体重之增加主要是脂肪组织增多。　　一般来说，正常人体内约有1／4是体脂肪，有人会惊讶，如果以体重60公斤来算，那身上就约有15公斤的脂肪，想想15公斤的肥油是很恐怖的一件事，不过适量的脂肪对人体是具有保护作用的，因为脂肪可以保护人体脆弱的脏器，\u200B\u200B可以使其固定、不乱动，因此脂肪还是有其必要的存在性。\n　　以往将肥胖定义为体重超出平均理想15％至20％以上的人，事实上体重过重未必代表肥胖，肥胖指的是一个人长时间热量摄取与消耗不平衡，造成体内脂肪组织贮积过多的结果，也就是体内脂肪超出正常量。男性体脂肪平均占体重10％至15％，女性则占25％，若男性超出25％，女性超出30％以上，就视为肥胖。\n　　体重过轻亦不符合健康，女性会经期不规则，甚至停经；孕妇易得体重过轻的胎儿；一般人则疾病时康复不易等。改善的方法是增加热量摄取，提升热量保留效率，并减少活动量。除了饮食之外，其他导致体重过轻的原因，例如荷尔蒙功能失常、厌食症等，应由医生诊断并给予适当的治疗。\n";
        }
        /// <summary>
        /// 加在txt
        /// </summary>
        void readerTxt()
        {
            using (IsolatedStorageFile isoStore = IsolatedStorageFile.GetUserStoreForApplication())
            {
                // FileMode.Open needs TextFile.txt to exist already in the app's store; if it is
                // missing, OpenFile throws and the text box is left unchanged.
                using (IsolatedStorageFileStream stream = isoStore.OpenFile("TextFile.txt", FileMode.Open, FileAccess.Read))
                {
                    StreamReader reader = new StreamReader(stream);
                    txtmsgs.Text = reader.ReadToEnd();
                }
            }
        }

        //To load a textfile
        public static void LoadBook(Action<string> callback)
        {
            string bookText = null;

            // Read in book from isostore 
            BackgroundWorker worker = new BackgroundWorker();
            // DoWork runs on a thread-pool thread, so callback is invoked off the UI thread and
            // must marshal to the dispatcher before it touches controls. If opening or reading
            // throws, BackgroundWorker keeps the exception for RunWorkerCompleted, which nothing
            // here subscribes to, and callback is not called.
            worker.DoWork += (sender, e) =>
            {
                using (IsolatedStorageFile isoStore = IsolatedStorageFile.GetUserStoreForApplication())
                {
                    using (IsolatedStorageFileStream stream = isoStore.OpenFile("TextFile.txt", FileMode.Open, FileAccess.Read))
                    {
                        StreamReader reader = new StreamReader(stream);
                        bookText = reader.ReadToEnd();
                    }
                    // The file is read even when callback is null; this check only skips the call.
                    if (callback != null)
                        callback(bookText);
                }
            };
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// 邮件反馈
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBlock_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            // Show hands over to the system mail composer with the recipient and subject filled
            // in; the user writes and sends the message there.
            EmailComposeTask email = new EmailComposeTask();
            email.To = "feedback@mail.example";
            email.Subject = "健康小工具";
            email.Show();
        }
    }
}
