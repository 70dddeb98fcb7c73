/*
 * A dialog that collects a Net2 server, port, user name and password, tests them through the Net2
 * helper and stores them when the test passes. DisposeOfNet2 runs first. Then authentication and
 * saving must both succeed before the dialog closes with a true result; otherwise the status label
 * asks the user to check the settings. Any exception is wrapped in a new SoldarixException and the
 * dialog stays open. Closing shows the owner window again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BriveLio.Utils;

namespace BriveLio
{
    /// <summary>
    /// Interaction logic for net2login.xaml
    /// </summary>
    public partial class Net2Login : Window
    {
        public Net2Login()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            this.Close();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Net2.DisposeOfNet2();

                // int.Parse throws on a non-numeric or out-of-range port, and the catch below
                // handles it.
                if (Net2.AuthenticateNet2User(txtServer.Text, int.Parse(txtPort.Text), txtUsername.Text, pwdPassword.Password))
                {
                    if (Net2.SaveNet2User(txtServer.Text, int.Parse(txtPort.Text), txtUsername.Text, pwdPassword.Password))
                    {
                        DialogResult = true;
                        this.Close();
                        return;
                    }
                }

                lblStatus.Content = "Error: Check Net2 config settings above.";
            }
            catch (Exception ex)
            {
                new SoldarixException(ex, true);
            }
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.Owner != null)
                this.Owner.Show();
        }
    }
}
