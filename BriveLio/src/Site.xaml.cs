/*
 * Shows a live count of people on site and lets the user open a door. When the window loads, it
 * queries the client database for time records that have no logoff date and groups them by user
 * type name. Five known type names each get their own label, and every group adds to the total. If
 * a Net2 connection is up, the door list then fills the turnstile combo box, and the Open button
 * sends the chosen door's name back to Net2. The report button hides this window and shows a
 * ZoneStatus window owned by it.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Paxton.Net2.OemClientLibrary;

namespace BriveLio
{
    /// <summary>
    /// Interaction logic for Site.xaml
    /// </summary>
    public partial class Site : Window
    {
        public Site()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only windows opened with an Owner have one to bring back, so the null check covers a
        /// Site opened on its own.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (Owner != null)
                Owner.Show();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnReport_Click(object sender, RoutedEventArgs e)
        {
            var zoneWin = new ZoneStatus();
            // The zone window is given this window as its Owner, so its own owner-handling code
            // has this window to return to.
            zoneWin.Owner = this;

            this.Hide();
            zoneWin.Show();
        }

        internal void Initialize()
        {
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The query runs on the UI thread when the window loads.
            var context = new SoldarixClientDBEntities();

            // Each group counts open time records (rows with a null logoff_date), not distinct
            // users, so a user with two open records counts twice.
            var newData = from d in context.tblTimes.Include("tblUser").Include("tblUserType") where d.logoff_date == null
                          group d.tblUser.tblUserTypes by (d.tblUser.tblUserTypes.user_type_name) into z
                          select new { name = z.Key, num = z.Count() };

            int total = 0;
            
            // ToList runs the query once before the context is disposed below; the deferred query
            // could not run after Dispose.
            foreach (var d in newData.ToList())
            {
                // The total adds up every group, including names that match no case. For example,
                // counts of 3 employees, 2 visitors and 4 of an unknown type give a total of 9,
                // but only 5 appear in the labels.
                total = total + d.num;
                // The name is lowercased, so "Employee" and "EMPLOYEE" both match the "employee"
                // case.
                switch (d.name.ToLower())
                {
                    case "labour only sc":
                        lblLO.Content = d.num.ToString();
                        break;
                    case "bonafide sc":
                        lblBo.Content = d.num.ToString();
                        break;
                    case "employee":
                        lblEm.Content = d.num.ToString();
                        break;
                    case "visitor":
                        lblVis.Content = d.num.ToString();
                        break;
                    case "collection/delivery":
                        lblColDel.Content = d.num.ToString();
                        break;
                    default:
                        break;
                }
            }
            context.Dispose();

            lblTot.Content = total.ToString();

            AddDoors();
        }

        private void AddDoors()
        {
            if (Utils.Net2.isConnectedToNet2)
            {
                stpTurnstile.Visibility = System.Windows.Visibility.Visible;
                
                cmbTurnstiles.Items.Clear();

                IDoors doorlist = Utils.Net2.ViewDoors();

                // A null door list just leaves the combo box empty while the panel stays visible.
                if (doorlist != null)
                {
                    foreach (IDoorView door in doorlist.DoorsList())
                    {
                        cmbTurnstiles.Items.Add(door);
                        cmbTurnstiles.DisplayMemberPath = "Name";
                    }
                }
            }
            else
                this.stpTurnstile.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void btnOpen_Click(object sender, RoutedEventArgs e)
        {
            if (cmbTurnstiles.SelectedItem != null)
            {
                var door = (IDoorView)cmbTurnstiles.SelectedItem;

                // A confirmation appears only when OpenDoor returns true; a false result shows
                // nothing.
                if (Utils.Net2.OpenDoor(door.Name))
                    MessageBox.Show(string.Format("Door '{0}' was opened.", door.Name));
            }
        }
    }
}
