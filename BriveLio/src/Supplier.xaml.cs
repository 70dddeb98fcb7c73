/*
 * Backs a WPF dialog that creates a supplier, or updates one chosen through Supplier_Guid, and
 * links it to the trades picked in a list. Window_Loaded fills the trade list from the database.
 * Validation_Error counts the binding errors raised in the grid, and Add_CanExecute keeps the Add
 * command disabled until that count is back to zero. Add_Executed checks the name, rejects a name
 * used by another supplier and requires at least one trade. It then writes the supplier and one
 * trade link per selected trade in a single SaveChanges, through one context held for the window's
 * lifetime.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Controls;
using BriveLio.Validation;

namespace BriveLio
{
    /// <summary>
    /// Interaction logic for Supplier.xaml
    /// </summary>
    public partial class Supplier : Window
    {
        /// <summary>
        /// One context serves the whole window, so a supplier loaded by Supplier_Guid stays tracked
        /// by it and Add_Executed can save it as an update rather than an insert.
        /// </summary>
        SoldarixClientDBEntities m_soldarixEntities = new SoldarixClientDBEntities();

        /// <summary>
        /// Stays null until Supplier_Guid is set or Add_Executed creates a row; Add_Executed treats
        /// null as meaning a new supplier.
        /// </summary>
        tblSuppliers m_supplier;

        public Guid Supplier_Guid
        {
            // Reads from the loaded row, so it only works after a set or a successful save.
            get { return m_supplier.supplier_guid; }
            set { 
                // First throws if no supplier has this guid; the row it returns is tracked by
                // m_soldarixEntities, which lets Add_Executed update it in place.
                m_supplier = (from d in m_soldarixEntities.tblSuppliers where d.supplier_guid == value select d).First();
            }
        }
        
        /// <summary>
        /// Serves as grid1's DataContext, so the grid's bindings read and write this object, not
        /// m_supplier.
        /// </summary>
        Suppliers _supplier = new Suppliers();

        /// <summary>
        /// Kept by Validation_Error and read by Add_CanExecute.
        /// </summary>
        int _noOfErrorsOnScreen = 0;

        public Supplier()
        {
            InitializeComponent();
            grid1.DataContext = _supplier;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var trades = from d in m_soldarixEntities.tblTrades orderby d.trade_name select d;
            lstTrades.DisplayMemberPath = "trade_name";
            lstTrades.SelectedValuePath = "trade_id";
            // ToList runs the query once, so the list box holds the tblTrades entities themselves,
            // which Add_Executed later casts from SelectedItems.
            lstTrades.ItemsSource = trades.ToList();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // False tells the caller that nothing was saved.
            DialogResult = false;
            Close();
        }

        private void Validation_Error(object sender, ValidationErrorEventArgs e)
        {
            // An Added action raises the count and any other action lowers it; two invalid fields
            // give 2, fixing one leaves 1, and Add stays disabled until 0.
            if (e.Action == ValidationErrorEventAction.Added)
                _noOfErrorsOnScreen++;
            else
                _noOfErrorsOnScreen--;
        }

        private void Add_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (_noOfErrorsOnScreen == 0);
            // Marked handled so the query does not route any further.
            e.Handled = true;
        }

        private void Add_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Only an exactly empty string is rejected; a name made of spaces passes this check.
            if (txtSupplier.Text == "")
            {
                MessageBox.Show("Please enter a contractor name.", "No name", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            // Only another contractor of the same name counts as existing; "Smith" does not match
            // "Smith Brothers", and a contractor being edited does not match itself.
            Guid own_guid = m_supplier == null ? Guid.Empty : m_supplier.supplier_guid;
            var findSuppliers = from d in m_soldarixEntities.tblSuppliers
                                where d.supplier_name == txtSupplier.Text && d.supplier_guid != own_guid
                                select d;
            
            if (findSuppliers.Count() != 0)
            {
                MessageBox.Show("Contractor already exists.", "Existing Contractor", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            // A trade is required for new and edited suppliers alike.
            if (lstTrades.SelectedItems.Count == 0)
            {
                MessageBox.Show("Please select at lease one trade.", "No trades", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            // A supplier not loaded through Supplier_Guid gets a fresh guid here; an edited one
            // keeps its own.
            if (m_supplier == null)
            {
                m_supplier = new tblSuppliers();
                m_supplier.supplier_guid = Guid.NewGuid();
            }

            m_supplier.supplier_name = txtSupplier.Text;
            // The acceptance date is reset to the current time on every save, edits included.
            m_supplier.acceptance_date = DateTime.Now;
            // The client id comes from the first device row; First throws if tblDevices is empty.
            var device = (from d in m_soldarixEntities.tblDevices select d).First();
            m_supplier.client_id = device.client_id;

            // Each selected trade becomes a new link row with its own guid, tied to the supplier
            // by supplier_guid.
            foreach (tblTrades t in lstTrades.SelectedItems)
            {
                tblSupplierTrades tst = new tblSupplierTrades();
                tst.sup_trade_guid = Guid.NewGuid();
                tst.supplier_guid = m_supplier.supplier_guid;
                tst.trade_id = t.trade_id;
                m_soldarixEntities.tblSupplierTrades.Add(tst);
            }

            // A contractor loaded through Supplier_Guid is already tracked and is updated instead.
            if (m_soldarixEntities.Entry(m_supplier).State == System.Data.Entity.EntityState.Detached)
                m_soldarixEntities.tblSuppliers.Add(m_supplier);
            // Supplier and trade links commit together; nothing is added before this point, so the
            // early returns above leave the database unchanged.
            m_soldarixEntities.SaveChanges();
            
            // True tells the caller the supplier was saved; the window is then hidden rather than
            // closed.
            DialogResult = true;
            Hide();
        }

    }
}
