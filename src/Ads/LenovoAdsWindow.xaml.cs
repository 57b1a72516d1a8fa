/*
 * Shows one ad in a window: once loaded, it requests a single ad for PosId, builds a control for
 * it inside adsBox, and closes itself if no ad comes back, if fetching throws, or if the ad
 * control raises AdsClosed. Closing always releases the helper instance for PosId, so PosId must
 * be set before the window loads.
 */
using Netpower.LenovoAdsSdk.Models;
using Netpower.LenovoAdsWPF;
using System;
using System.Linq;
using System.Windows;

namespace SpeedMonitorClient.Ads
{
    /// <summary>
    /// LenovoAdsWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LenovoAdsWindow : Window
    {

        /// <summary>
        /// 广告控件
        /// </summary>
        private AdsUserControlBase adsContainer;

        public string PosId { get; set; }

        public LenovoAdsWindow()
        {
            InitializeComponent();
        }

        protected override void OnClosed(EventArgs e)
        {
            // Runs on every close path, including those started from LoadAds and AdsClosed.
            LenovoAdsHelper.DestroyInstance(PosId);
            base.OnClosed(e);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Application.Current.Dispatcher.Invoke(LoadAds);
        }



        /// <summary>
        /// 显示广告
        /// </summary>
        private void LoadAds()
        {
            try
            {
                LenovoAdsData[] adsDatas = LenovoAdsHelper.GetAds(this.PosId, 1);
                // An empty result closes the window; when more ads arrive, only the first is used.
                if (adsDatas.Count() < 1)
                {
                    this.Close();
                }
                else
                {
                    LenovoAdsData adsData = adsDatas[0];
                    adsContainer = CreateAdsUserControl(adsData);
                    adsBox.Child = adsContainer;
                }
            }
            catch (Exception)
            {
                // Any failure closes the window instead of leaving an empty box.
                this.Close();
            }
        }

        /// <summary>
        /// 创建一个广告控件
        /// </summary>
        /// <param name="adsData">广告数据</param>
        /// <returns></returns>
        private AdsUserControlBase CreateAdsUserControl(LenovoAdsData adsData)
        {
            AdsUserControl ads = new AdsUserControl();
            ads.AdsData = adsData;
            ads.Width = this.Width;
            ads.ExposureSeconds = 15;
            ads.AdsClosed += (ss, ee) =>
            {
                // Detaches the control from adsBox before the window closes.
                adsBox.Child = null;
                this.Close();
            };
            return ads;
        }
    }
}
