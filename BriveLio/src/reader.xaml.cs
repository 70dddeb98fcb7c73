/*
 * An edit window for one tblReader row, used both to change an existing reader and to add a new
 * one. To edit, a caller sets reader_GUID before showing the window, which loads that row into
 * m_reader; to add, the caller sets only location_id. On load the controls are filled from the
 * row. OK validates the numeric boxes, creates a row if none is loaded, copies the controls into
 * it and saves. The window owns one entity context and disposes it on closing.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using BriveLio.Validation;

namespace BriveLio
{
    /// <summary>
    /// Interaction logic for Reader.xaml
    /// </summary>
    public partial class Reader : Window
    {
        /// <summary>
        /// Null means a new reader; OK then creates and adds the row.
        /// </summary>
        private tblReaders m_reader;

        
        /// <summary>
        /// The getter throws NullReferenceException while no reader is loaded.
        /// </summary>
        public Guid reader_GUID 
        {
            get { return m_reader.id;}
            // First throws InvalidOperationException when no row has this id.
            set {m_reader = m_soldarixEntities.tblReader.Where(d=>d.id == value).First();}
        }
        
        private int m_location_id;

        public int location_id
        {
            get { return m_location_id; }
            set { m_location_id = value; }
        }
        
        /// <summary>
        /// All loading and saving in this window goes through this context, which Window_Closing
        /// disposes.
        /// </summary>
        private SoldarixClientDBEntities m_soldarixEntities = new SoldarixClientDBEntities();
        
        private ReaderValidation _readers = new ReaderValidation();

        public Reader()
        {
            InitializeComponent();
            grid1.DataContext = _readers;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (m_reader != null)
            {
                // A loaded row whose id is Guid.Empty is dropped here, so OK inserts a fresh row
                // instead of updating it.
                if (!m_reader.id.Equals(Guid.Empty))
                {
                    // Re-reads the row by id; if it is gone, m_reader becomes null, the boxes stay
                    // blank and OK adds a new row.
                    m_reader = m_soldarixEntities.tblReader.FirstOrDefault(d => d.id == m_reader.id);
                    if (m_reader != null)
                    {
                        txtName.Text = m_reader.name.Trim();
                        txtMachineID.Text = m_reader.MachineID.ToString().Trim();
                        txtPassword.Text = m_reader.Password.ToString().Trim();
                        txtPort.Text = m_reader.Port.ToString().Trim();
                        txtIP.Text = m_reader.IPAddress.Trim();
                        chkEnroller.IsChecked = m_reader.IsEnroller;
                        chkEntry.IsChecked = m_reader.IsEntry;
                        chkExit.IsChecked = m_reader.IsExit;
                    }
                }
                else
                {
                    m_reader = null;
                }
            }
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.Owner != null)
                this.Owner.Show();
            m_soldarixEntities.Dispose();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Machine id, password and port must be blank or whole numbers; else the window stays
            // open with its edits.
            int number;
            foreach (TextBox box in new TextBox[] { txtMachineID, txtPassword, txtPort })
            {
                if (!string.IsNullOrWhiteSpace(box.Text) && !int.TryParse(box.Text, out number))
                {
                    MessageBox.Show("Machine ID, password and port must be whole numbers.", "Reader", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
            }

            // A new row gets a fresh Guid and the caller's location_id. Add only queues the
            // insert; SaveChanges below writes it with the field values set in between.
            if (m_reader == null)
            {
                m_reader = new tblReaders();
                m_reader.id = Guid.NewGuid ();
                m_reader.location_id = this.location_id;
                m_soldarixEntities.tblReader.Add(m_reader);
            }

            m_reader.name = txtName.Text;
            // Blank numeric fields are stored as 0. Any other text parses as an int, as checked
            // above.
            m_reader.MachineID = string.IsNullOrWhiteSpace(txtMachineID.Text) ? 0 : int.Parse(txtMachineID.Text);
            m_reader.Password = string.IsNullOrWhiteSpace(txtPassword.Text) ? 0 : int.Parse(txtPassword.Text);
            m_reader.Port = string.IsNullOrWhiteSpace(txtPort.Text) ? 0 : int.Parse(txtPort.Text);
            m_reader.IPAddress = txtIP.Text;
            m_reader.IsEnroller = chkEnroller.IsChecked.Value;
            m_reader.IsEntry = chkEntry.IsChecked.Value;
            m_reader.IsExit = chkExit.IsChecked.Value;
            
            // If saving throws, Close is skipped and the window stays open with its edits.
            m_soldarixEntities.SaveChanges();
            this.Close();
        }

        private void txtName_TextChanged(object sender, TextChangedEventArgs e)
        {
            // TextBox Text bindings normally update their source only on focus loss. Pushing each
            // change sends the name straight to the ReaderValidation object bound to grid1. The
            // binding expression is null when Text is not bound.
            BindingExpression be = txtName.GetBindingExpression(TextBox.TextProperty);
            if (be != null)
            {
                be.UpdateSource();
            }
        }
   }
}
