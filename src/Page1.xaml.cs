/*
 * Handles the links and buttons of a secondary page, each of which hands off to a phone launcher
 * task: a marketplace search, the web browser, an email draft to support, or the review page for
 * this app.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Tasks;

namespace Roman_Numerals
{
    public partial class Page1 : PhoneApplicationPage
    {
        public Page1()
        {
            InitializeComponent();
        }

        private void lnkApps_Click_1(object sender, RoutedEventArgs e)
        {
            MarketplaceSearchTask MT = new MarketplaceSearchTask();
            MT.SearchTerms = "Sample Developer";
            MT.Show();
        }

        private void HyperlinkButton_Click_1(object sender, RoutedEventArgs e)
        {
            WebBrowserTask wbt = new WebBrowserTask();
            // The address comes from the clicked HyperlinkButton's Tag, which must hold an
            // absolute URI string.
            wbt.Uri = new Uri((sender as HyperlinkButton).Tag.ToString(), UriKind.Absolute);
            wbt.Show();
        }

        private void lnkSupport_Click_1(object sender, RoutedEventArgs e)
        {
            // The email draft opens only after the user confirms with OK; Cancel does nothing.
            if (MessageBox.Show("Get support via E-Mail?", "Support", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                EmailComposeTask ect = new EmailComposeTask();
                ect.Subject = "Roman Numerals 1.1, Support";
                ect.To = "support@developer.example";
                ect.Show();
            }
        }

        private void btnRate_Click_1(object sender, EventArgs e)
        {
            MarketplaceReviewTask t = new MarketplaceReviewTask();
            t.Show();
        }
    }
}
