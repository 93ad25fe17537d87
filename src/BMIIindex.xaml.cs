/*
 * Reads height in centimetres and weight in kilograms, refuses text that will not parse or values
 * outside a plausible range, then computes the body mass index and shows it with a comment that
 * bodyMassIndex picks from fixed bands.
 */
using System;
using System.IO.IsolatedStorage;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.Globalization;

namespace HealthTools
{
    public partial class BMIIindex : PhoneApplicationPage
    {
        /// <summary>
        /// Only btnOk_Click writes and reads these; they keep the values from the last click.
        /// </summary>
        double bmi, height, weight;
        public BMIIindex()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 身体质量指数
        /// </summary>
        /// <param name="bmi"></param>
        /// <returns></returns>
        string bodyMassIndex(double bmi)
        {
            // The bands are below 16, 16 to under 18, 18 to under 21, 21 to 22, over 22 to 27,
            // over 27 to 30, over 30 to 40 and over 40, with no gap between them. A value under 16
            // gets its message from the first if, and the else-if chain that follows matches
            // nothing, so the message stays.
            string msg = "";
            if (bmi < 16)
            {
                msg = "知道什么叫做皮包骨，或者叫排骨精麽。。。实在不行了";
            }
            if (bmi >= 16 && bmi < 18)
            {
                msg = "你饿得有点久了，快去吃些高热量的食物！";
            }
            else if (bmi >= 18 && bmi < 21)
            {
                msg = "亲，还未达标哦，多吃点，没事的！";
            }
            else if (bmi >= 21 && bmi <= 22)
            {
                msg = "这体重，跟我一样，一个字“达标”！";
            }
            else if (bmi > 22 && bmi <= 27)
            {
                msg = "肥胖前期的征兆，运动吧，要知道，我可还是名业余足球运动员呢！";
            }
            else if (bmi > 27 && bmi <= 30)
            {
                msg = "挺重了，超了好多，强烈建议减少高热量食物，另外就是锻炼锻炼！";
            }
            else if (bmi > 30 && bmi <= 40)
            {
                msg = "听说，太胖太胖的人寿命会很短的！";
            }
            else if (bmi > 40 )
            {
                msg = "You,哪里来的？火星人么！？？";
            }
            return msg;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (txtHeight.Text == ""||txtWeight.Text == ""||!double.TryParse(txtHeight.Text, out height)||!double.TryParse(txtWeight.Text, out weight))
            {
                MessageBox.Show("请输入您的身高体重好吗？");
                return;
            }
            // Height must be strictly between 40 and 300 cm and weight strictly between 10 and 250
            // kg. Text that is not a number was refused above, as an empty field is.
            if (Convert.ToDouble(txtHeight.Text) <=40||Convert.ToDouble(txtHeight.Text)>=300||Convert.ToDouble(txtWeight.Text)<=10||Convert.ToDouble(txtWeight.Text)>=250)
            {
                MessageBox.Show("想玩啊~才不跟你玩呢，我没见过这样的人！哼~");
                return;
            }
            height = Convert.ToDouble(txtHeight.Text);
            weight = Convert.ToDouble(txtWeight.Text);
            // height / 100 * height / 100 evaluates left to right as height squared over 10000,
            // which is the height in metres squared. For 170 cm and 65 kg this gives 65 / 2.89,
            // about 22.49, which the "N" format prints as 22.49 and which falls in the
            // over-22-to-27 band.
            bmi =weight / (height / 100 * height / 100);
            txtbMsg.Text = "您的BMI指数为：\t" +bmi.ToString("N", CultureInfo.InvariantCulture) + "\n" +bodyMassIndex(bmi) + "\n";
        }

        void save()
        {
            using (IsolatedStorageFile isoStore = System.IO.IsolatedStorage.IsolatedStorageFile.GetUserStoreForApplication())
            {
            }
        }
    }
}
