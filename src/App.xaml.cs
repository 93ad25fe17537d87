using System.Diagnostics;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace HealthTools
{
    public partial class App : Application
    {
        /// <summary>
        /// 向 Phone 应用程序框架提供对根框架的轻松访问。
        /// </summary>
        /// <returns>电话应用程序框架的根框架。</returns>
        public PhoneApplicationFrame RootFrame { get; private set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public App()
        {
            // 全局异常处理程序。
            UnhandledException += Application_UnhandledException;
            // 标准 Silverlight 初始化
            InitializeComponent();
            // 特定于电话的初始化
            InitializePhoneApplication();
            // 显示当前 Silverlight 图形分析信息。
            if (Debugger.IsAttached)
            {
                // 通过显示当前帧速率计数器。
                Application.Current.Host.Settings.EnableFrameRateCounter = true;
                // 阻止屏幕由于空闲而被锁定。 应仅用于开发目的，不要将其离开生产应用程序中。
                PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled;
            }
        }
        // 仅当应用程序通过选择启动磁贴/应用程序列表图标，
        // 启动应用程序启动操作事件并运行一次。
        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
        }

        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
        }

        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
        }

        private void Application_Closing(object sender, ClosingEventArgs e)
        {
        }

        /// <summary>
        /// 导航失败时执行的代码
        /// </summary>
        /// <param name="sender">事件的发送方</param>
        /// <param name="e">包含事件数据的事件参数</param>
        private void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            // This only breaks under the debugger. Otherwise the failed navigation is ignored and
            // the current page stays.
            if (Debugger.IsAttached)
            {
                // 如导航未能导航到所需页，则导航失败。
                // 发生导航失败。
                Debugger.Break();
            }
        }

        /// <summary>
        /// 出现未处理的异常时执行的代码
        /// </summary>
        /// <param name="sender">事件的发送方</param>
        /// <param name="e">包含事件数据的事件参数</param>
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // Without a debugger nothing sets e.Handled, so the runtime ends the app after any
            // unhandled exception.
            if (Debugger.IsAttached)
            {
                // 未处理的异常。
                Debugger.Break();
            }
        }

        #region Phone application initialization

        // 避免双重初始化
        private bool phoneApplicationInitialized = false;

        // 不要向此方法添加任何其他代码
        // 确保初始化始终完整。
        private void InitializePhoneApplication()
        {
            // The constructor is the only caller. This guard keeps a second call from creating
            // another frame and attaching the handlers twice.
            if (phoneApplicationInitialized)
                return;

            // 创建框架，但不要将其设置为 RootVisual 
            // 以确保启动画面保持活动状态。
            RootFrame = new TransitionFrame();
            // The first completed navigation is what makes the frame the root visual, so the
            // splash screen stays up until the start page has loaded.
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            // Handle navigation failures
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            // 确保不会再次运行初始化
            phoneApplicationInitialized = true;
        }

        // 不要向此方法添加任何其他代码
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // 设置图形功能，以便绘制可视化效果
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            // 删除此处理程序，因为不再需要它
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }

        #endregion
    }
}
