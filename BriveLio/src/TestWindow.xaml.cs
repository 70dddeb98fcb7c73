using System;
using System.Windows;
using System.Windows.Controls;
using CSCS.API;

namespace BriveLio
{
    /// <summary>
    /// TestWindow.xaml এর জন্য ইন্টার‌্যাকশন লজিক
    /// </summary>
    public partial class TestWindow : Window
    {
        public TestWindow()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// If the cscs card api instance con be created, it means the card readers is properly installed. otherwise, it will throw an exception.
        /// </summary>
        /// <param name="sender">Send object</param>
        /// <param name="e">Event object</param>
        private void btnReadCscs_Click(object sender, RoutedEventArgs e)
        {
            // Creating the API object is the whole test: success means the reader is installed,
            // and the instance is not used further.
            try
            {
                new CSCSSmartCardAPI();
            }
            catch (Exception ex)
            {
                // Only the exception message is shown; nothing appears on success.
                MessageBox.Show(ex.Message);
            }
        }
        
    }
}
