/*
 * Estimates body fat percentage from weight and waistline using a constant that depends on sex,
 * then shows the rate with a comment picked from bands that differ for men and women. btnOk_Click
 * checks that both fields parse, and then bodyFat converts them again and does the calculation. If
 * neither sex radio button is checked, no result is shown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.Globalization;
using System.IO.IsolatedStorage;

namespace HealthTools
{
    public partial class PercentageOfBodyFat : PhoneApplicationPage
    {
        /// <summary>
        /// BRF subtracts the constant for the chosen sex; the larger men's value gives a lower rate
        /// for the same inputs.
        /// </summary>
        double sexw = 34.89, sexm = 44.74;

        /// <summary>
        /// msg is a field; each rate falls in one band below, which sets it.
        /// </summary>
        string msg = "";
        double weight, waistline;
        public PercentageOfBodyFat()
        {
            InitializeComponent();
           
            
        }
        /// <summary>
        /// 脂肪率计算公式
        /// </summary>
        /// <param name="Weight">体重</param>
        /// <param name="Waistline">腰围</param>
        /// <param name="sex">性别</param>
        /// <returns></returns>
        double BRF(double Weight, double Waistline,double sex)
        {
          // For a man of 70 kg with an 85 cm waist, 85 * 0.74 = 62.9, and subtracting 5.74 + 44.74
          // leaves 12.42. Divided by 70 and multiplied by 100, that gives about 17.74, the
          // over-13-to-20 band. A weight of 0 divides doubles by zero, which yields infinity or
          // NaN rather than an exception.
          return (Waistline * 0.74 - (Weight * 0.082 + sex)) / Weight * 100;
        }
        /// <summary>
        /// 显示结果
        /// </summary>
        private void bodyFat()
        {
            weight = Convert.ToDouble(txtWeight.Text);
            waistline = Convert.ToDouble(txtWaistline.Text);
            if ((bool)rBtn_man.IsChecked)
            {                
                double res=BRF(weight, waistline, sexm);
                if (res<10)
                {
                    msg="我想，您可能输入错误的数据了！";
                }
                if (res>=10&&res<=13)
                {
                    msg = "必要脂肪，说白了就是，你太瘦了，记得多吃点哦~_~";
                }
                else if (res > 13 && res <= 20)
                {
                    msg = "瞧你这身材，是不是一副运动员的身材呢，若不是运动员，实在可惜咯！";
                }
                else if (res > 20 && res <= 24)
                {
                    msg = "哇~  \n恭喜，目前您的身体非常健康，继续保持！";
                }
                else if (res > 24 && res <= 31)
                {
                    msg = "您是不是经常吃零食，而且还不分点给我！";
                }
                else if (res > 31 )
                {
                    msg = "看来，您要吧所有吃的都分给我了，我很瘦的！";
                }
                txtbMsg.Text = "大哥，根据我的计算，您的脂肪率：\n" + res.ToString("N", CultureInfo.InvariantCulture) + "%\n" + msg;
            }
            if ((bool)rBtn_women.IsChecked)
            {
                double res = BRF(weight, waistline, sexw);
                // The women's bands sit lower than the men's: below 2, 2 to 5, over 5 to 13, over
                // 13 to 17, over 17 to 25 and over 25. A rate under 2 keeps its first message
                // because the chain after it matches nothing.
                if (res < 2)
                {
                    msg = "我想，您可能输入错误的数据了！";
                }
                if (res >= 2 && res <= 5)
                {
                    msg = "这位美女，爱美之心人皆有，可不能为了美而不吃饭哦";
                }
                else if (res > 5 && res <= 13)
                {
                    msg = "美女，您真美，身材挺好的啊！";
                }
                else if (res > 13 && res <= 17)
                {
                    msg = "健健康康才是最好的！";
                }
                else if (res > 17 && res <= 25)
                {
                    msg = "您好可爱哦~_~";
                }
                else if (res > 25 )
                {
                    msg = "会不会有人说您很可爱呢，其实他们有说谎的嫌疑哦~";
                }
                txtbMsg.Text = "姐，根据我的计算，您的脂肪率：\n" + res.ToString("N", CultureInfo.InvariantCulture) + "%\n" + msg;
            }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (txtWeight.Text == "" || txtWaistline.Text == "" || !double.TryParse(txtWeight.Text, out weight) || !double.TryParse(txtWaistline.Text, out waistline))
            {
                MessageBox.Show("您没输信息，我怎么计算呢？\n这样您就不会知道这脂肪率啦！");
                return;
            }
            bodyFat();
        }
        
    }
}
