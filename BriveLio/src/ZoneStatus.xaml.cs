using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BriveLio.Utils;

namespace BriveLio
{
    /// <summary>
    /// Interaction logic for ZoneStatus.xaml
    /// </summary>
    public partial class ZoneStatus
    {
        public ZoneStatus()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs however the window closes, not only from the close button.
            if (Owner != null) Owner.Show();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            LoadGrid();
        }

        private void LoadGrid()
        {
            var dbContext = new SoldarixClientDBEntities();
            var signedIn = dbContext.tblTimes.Include("tblSuppliers").Include("tblUserType").Include("tblUsers")
                .Where(d => d.logoff_date == null);
            var data = signedIn.OrderByDescending(d => d.login_date).Select(d => new
            {
                ID = d.time_guid,
                login_date = d.login_date,
                LastName = d.tblUser.last_name,
                FirstName = d.tblUser.first_name,
                MobileNo = d.tblUser.mobile,
                Supplier = d.tblUser.tblSuppliers.supplier_name,
                UserType = d.tblUser.tblUserTypes.user_type_name
            });

            // ToList runs the query once, so the date formatting happens in memory and later Count
            // and ToList calls read the loaded list, which is why disposing the context below is
            // fine.
            var rows = data.ToList().AsEnumerable().Select(d => new
            {
                d.ID,
                login_date = MiscFunctions.FormatDateTime(d.login_date),
                d.LastName,
                d.FirstName,
                d.MobileNo,
                d.Supplier,
                d.UserType
            });
            dbContext.Dispose();

            // The count is appended to the existing title, so it relies on LoadGrid running once
            // per window.
            Title = Title + " - Total Users Signed In " + rows.Count();

            grdStatus.ItemsSource = null;
            grdStatus.Columns.Clear();
            grdStatus.AutoGenerateColumns = true;
            // SelectedValue then gives the time_guid of the chosen row.
            grdStatus.SelectedValuePath = "ID";
            grdStatus.ItemsSource = rows.ToList();

            // These indexes follow the property order of the anonymous type above, so reordering
            // its properties changes which column gets each header.
            grdStatus.Columns[0].Visibility = Visibility.Hidden;
            grdStatus.Columns[1].Header = "Sign In";
            grdStatus.Columns[2].Header = "Last Name";
            grdStatus.Columns[3].Header = "First Name";
            grdStatus.Columns[4].Header = "Mobile No.";
            grdStatus.Columns[5].Header = "Supplier";
            grdStatus.Columns[6].Header = "User Type";
        }

        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new PrintDialog();
            // Only an explicit cancel stops printing, because a null result would not equal false.
            if (dialog.ShowDialog() == false)
                return;

            const string title = "Zone Status";

            var pageSize = new Size(dialog.PrintableAreaWidth, dialog.PrintableAreaHeight);

            var dataGridDocumentPaginator = new
                CustomDataGridDocumentPaginator(grdStatus, title, title, pageSize, new Thickness(30, 20, 30, 20));

            dialog.PrintDocument(dataGridDocumentPaginator, "Grid");
        }
    }
}
