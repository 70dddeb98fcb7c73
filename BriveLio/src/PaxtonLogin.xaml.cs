/*
 * A login dialog that checks a typed user name and password against a Net2 server through an
 * OemClient built for a fixed host and port. On OK it fetches the operator list, finds the first
 * dictionary entry whose name equals the typed name exactly (case-sensitive), and asks the client
 * to authenticate that operator id. A non-null method list counts as success and closes the dialog
 * with a true result; otherwise a message box appears and the dialog stays open.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Paxton.Net2.OemClientLibrary;

namespace BriveLio
{
    /// <summary>
    /// Interaction logic for PaxtonLogin.xaml
    /// </summary>
    public partial class PaxtonLogin : Window
    {
        private const int REMOTE_PORT = 8025;
        private const string REMOTE_HOST = "LocalHost";

        OemClient Net2Client = new OemClient(REMOTE_HOST, REMOTE_PORT);
        /// <summary>
        /// Holds the result of the latest authentication attempt, or null when the server refused
        /// it.
        /// </summary>
        Dictionary<string, int> methodList;

        public PaxtonLogin()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if(!AuthenticateUser(txtUsername.Text, txtPassword.Password))
            {
                MessageBox.Show("It was not possible to log into the Net2 Server", "Paxton Net2", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                // Setting the result closes the dialog, as Cancel does with false.
                DialogResult = true;
            }
        }

        private bool AuthenticateUser(string userName, string password)
        {
            IOperators operators = Net2Client.GetListOfOperators();
            Dictionary<int, string> users = operators.UsersDictionary();

            foreach(int userId in users.Keys)
            {
                if(users[userId] == userName)
                {
                    methodList = Net2Client.AuthenticateUser(userId, password);
                    // Returns on the first name match, so a later operator with the same name is
                    // never tried.
                    return (methodList != null);
                }
            }

            // Reached when no operator name matched.
            return false;
        }
    }
}
