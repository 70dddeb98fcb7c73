/*
 * A dialog that asks for a registration code and exposes it through PCCode. PCCode is reset on
 * load, so a caller that reads it after Cancel gets an empty string. OK with an empty box warns
 * and keeps the dialog open; otherwise it copies the text and closes with a true result.
 */
using System.Windows;
using System.Windows.Controls;

namespace BriveLio
{
    /// <summary>
    /// Interaction logic for pcid.xaml
    /// </summary>
    public partial class PCId : Window
    {
        public PCId()
        {
            InitializeComponent();
        }

        #region properties
        public string PCCode { get; set; }

        #endregion

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            PCCode = "";
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Only an empty box is refused; text that is only whitespace is accepted as a code.
            if (txtRegCode.Text.Length == 0)
            {
                MessageBox.Show("Please enter a registration code.", "Registration Code", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            else
            {
                PCCode = txtRegCode.Text;
                this.DialogResult = true;
            }
            
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
