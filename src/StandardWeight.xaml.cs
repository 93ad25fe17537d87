/*
 * Computes a standard weight from height for the chosen sex, (height - 80) * 0.7 for men and
 * (height - 70) * 0.6 for women. It shows a normal range of plus or minus 10 percent, with
 * overweight and underweight thresholds at 20 percent.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace HealthTools
{
    public partial class StandardWeight : PhoneApplicationPage
    {
        double height,weight;
                
        string msg;

        double rst;
        public StandardWeight()
        {
            InitializeComponent();
           
            
        }
        /// <summary>
        /// 计算标准体重的点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (txtHeight.Text == "" || !double.TryParse(txtHeight.Text, out height))
            {
                msg = "哇~您还没输入体重哦！";
                MessageBox.Show(msg);
                return;
            }
            // Height has no range check, so a man's height of 80 cm or less gives a standard
            // weight of zero or below.
            height = Convert.ToDouble(txtHeight.Text);
            weight = standard(height);
            if (!(bool)rBtn_man.IsChecked && !(bool)rBtn_women.IsChecked)
                return;
            // For a man of 175 cm the standard weight is 66.5 kg, so more is 6.65 and less is
            // 13.3. Normal is then 59.85 to 73.15, overweight runs up to 79.8 with too heavy above
            // that, and underweight runs down to 53.2 with too thin below it.
            double more = weight * 0.1, less = weight * 0.2;
            string normal = string.Format("哈哈~_~ \n  您的标准体重就是:\n\t{0}kg\n合理范围：{1}—{2}kg\n",weight, weight-more, weight + more);
            string danger = string.Format("如果你的体重大于{0}kg,就是意味着你太胖了，立马减肥咯~\n如果你的体重在{1}kg和{2}kg之间，那也就是说你体重过重了，注意点饮食。\n体重不能过重，也可不能过轻啊！如果你体重在{3}kg和{4}kg之间，说明体重过轻了。要是小于{5}kg,实在太瘦啦~\n", weight + less, weight + more, weight + less, weight - less, weight-more, weight-less);
            txtbMsg.Text = normal + danger+"\n\n";
        }
        /// <summary>
        /// 计算身高体重的方法
        /// </summary>
        /// <param name="height">身高</param>
        /// <returns></returns>
        private double standard(double height)
        {
            // rst is a field. With no sex chosen, this shows a message and returns whatever the
            // previous call left, and the caller shows no figures.
            if ((bool)rBtn_man.IsChecked)
            {
                rst = (height - 80) * 0.7;
            }
            else if ((bool)rBtn_women.IsChecked)
            {
                rst = (height - 70) * 0.6;
            }
            else
            {
                MessageBox.Show("要选择性别啊！");
            }
            return rst;
        }

    }
}
