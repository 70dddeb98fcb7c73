/*
 * Adds a new site user or edits an existing one, keeping every row it loads or creates in the one
 * entity context m_soldarixEntities so that a single SaveChanges writes them together. Edit mode
 * needs User_GUID to be set before the window loads, because Window_Loaded chooses between
 * SetUpUser and a blank form by whether m_user is already set. A save runs SaveUserData:
 * ValidateForm, then copying the controls into the user, location, CSCS and travel rows, SavePPE,
 * SaveChanges, and finally GetFingerprints, which pushes the user to Utils.Net2 and may open
 * fingerprint enrolment. A photo from the camera or from a CSCS card read waits in PhotoCaptured,
 * flagged by phototaken, until the next save.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Validation;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using CSCS;
using CSCS.API;
using Paxton.Net2.OemClientLibrary;
using SDKHelper;
using BriveLio.Utils.Camera;
using SoldarixSQL = BriveLio.Utils.Extension;
using Brushes = System.Windows.Media.Brushes;


namespace BriveLio {
    /// <summary>
    /// Interaction logic for AddUser.xaml
    /// </summary>
    public partial class AddUser : Window {
        private const int CUSTOM_FIELD_COUNT = 14;

        #region Variables

        private Validation.User _user = new Validation.User();
        /// <summary>
        /// Every entity loaded or created by this window is tracked here, so each SaveChanges on it
        /// writes all pending changes at once.
        /// </summary>
        private SoldarixClientDBEntities m_soldarixEntities = new SoldarixClientDBEntities();
        /// <summary>
        /// Read once per window; when true, many steps stop at a diagnostic message box.
        /// </summary>
        private bool m_isDiag = Properties.Settings.Default.ShowDiagMessages;

        // Database objects
        private tblUserLocations m_tul;
        /// <summary>
        /// Only the user's first CSCS record is read or written.
        /// </summary>
        private tblCSCS m_cscs;
        private tblDevices m_device;
        /// <summary>
        /// Null means the window is adding a new user; it is set either by User_GUID or by
        /// SaveUserData when a new user is created.
        /// </summary>
        private tblUsers m_user;
        private tblPCs m_pc;
        /// <summary>
        /// The travel record for this location; it is only created or used when m_use_breeam is
        /// true.
        /// </summary>
        private tblBREEAMTemplates m_breamtemplate;
        /// <summary>
        /// The matching Utils.Net2 record. It stays null when there is no connection or no match,
        /// and InitializeFingerprintReader then falls back to the last created Net2 user id.
        /// </summary>
        private IUserView m_net2_user;

        /// <summary>
        /// Reset by ValidateForm; CheckObject and CheckForDuplicateUser append to it and set
        /// _IsError.
        /// </summary>
        private string _ErrorMessage;
        private bool _IsError;

        /// <summary>
        /// Set together with PhotoCaptured by the camera or the card reader; SaveUserData clears it
        /// once it has written the photo.
        /// </summary>
        private bool phototaken = false;
        private bool m_use_breeam;
        private int m_location_id;
        /// <summary>
        /// True when the window opened with no user; btnOk_Click then always takes the fingerprint
        /// path.
        /// </summary>
        private bool IsAddUser;
        private byte[] PhotoCaptured;

        #endregion

        #region Properties

        /// <summary>
        /// Written in the finally block of SaveUserData: the saved user's guid after a completed
        /// save, otherwise Guid.Empty. Callers can read it once the dialog closes.
        /// </summary>
        public Guid SavedUserId { get; set; }

        /// <summary>
        /// The getter reads m_user, so reading it before a user is loaded throws a
        /// NullReferenceException. The setter uses First, which throws when no user has that guid.
        /// </summary>
        public Guid User_GUID {
            get {
                return m_user.user_guid;
            }
            set {
                //set the ID to the unit.
                m_user = m_soldarixEntities.tblUsers
                    .Where(d => d.user_guid == value)
                    .First();
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// First throws if tblPC is empty. The photo folder from settings is created when it is
        /// missing.
        /// </summary>
        public AddUser() {
            InitializeComponent();

            m_pc = m_soldarixEntities.tblPC.Select(p => p).First();

            var photoPath = Properties.Settings.Default.PhotoLocation;
            if (!System.IO.Directory.Exists(photoPath)) {
                System.IO.Directory.CreateDirectory(photoPath);
            }

        }

        #endregion

        internal void Initialize() {
        }

        /// <summary>
        /// The device is the first device row, and the location comes from that device's first PC.
        /// m_location_id then scopes the location link, the PPE rows and the travel rows.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e) {
            m_device = m_soldarixEntities.tblDevices.First();
            m_location_id = m_device.tblPC.First().location_id;
            m_use_breeam = m_device.tblPC.First().tblLocations.use_BREEAM;

            var userTypes = m_soldarixEntities.tblUserType.Select(d => d);
            // ToList loads each lookup list once, so the controls are bound to in-memory lists and
            // not to live queries.
            cmbUserTypes.ItemsSource = userTypes.ToList();
            cmbUserTypes.DisplayMemberPath = "user_type_name";
            cmbUserTypes.SelectedValuePath = "user_type_id";


            var suppliers = m_soldarixEntities.tblSuppliers.OrderBy(d => d.supplier_name);
            cmbSupplier.DisplayMemberPath = "supplier_name";
            cmbSupplier.SelectedValuePath = "supplier_guid";
            cmbSupplier.ItemsSource = suppliers.ToList();


            var visitTypes = m_soldarixEntities.tblVisitType.OrderBy(d => d.visit_name);
            cmbPurpose.DisplayMemberPath = "visit_name";
            cmbPurpose.SelectedValuePath = "visit_type_id";
            cmbPurpose.ItemsSource = (visitTypes.ToList());

            // This is a left join of every PPE item against this location's PPE rows. Items linked
            // to the location get a "*" prefix, so a linked "Hard hat" shows as "*Hard hat" and an
            // unlinked one shows unchanged. Sorting is done on the plain item name, so the prefix
            // does not change the order.
            var ppeItems = m_soldarixEntities.tblPPE
                .SelectMany(ppe => m_soldarixEntities.tblLocationPPE.Where(x => ppe.ppe_id == x.ppe_id && x.location_id == m_location_id).DefaultIfEmpty(),
                (ppe, lp) => new { ppe, lp })
                .OrderBy(h => h.ppe.ppe_item)
                .Select(h => new { ppe_item = (h.lp == null ? h.ppe.ppe_item : "*" + h.ppe.ppe_item), ppe_id = h.ppe.ppe_id })
                .ToList();

            // The results are copied into new tblPPEs objects that are never added to the context.
            // SavePPE and SetUpUser cast the list items back to tblPPEs and compare ppe_id.
            var ppeList = new List<tblPPEs>();
            foreach (var ps in ppeItems) {
                tblPPEs ppe = new tblPPEs();
                ppe.ppe_id = ps.ppe_id;
                ppe.ppe_item = ps.ppe_item;
                ppeList.Add(ppe);
            }

            lstPPE.DisplayMemberPath = "ppe_item";
            lstPPE.SelectedValuePath = "ppe_id";
            lstPPE.ItemsSource = ppeList;

            dteCSCSEnd.Text = null;

            var cardTypes = m_soldarixEntities.tblCSCSCardType.OrderBy(d => d.name);
            cmbCardType.DisplayMemberPath = "name";
            cmbCardType.SelectedValuePath = "id";
            cmbCardType.ItemsSource = (cardTypes.ToList());

            var occupations = m_soldarixEntities.tblOccupation.OrderBy(d => d.name);
            cmbOccupation.DisplayMemberPath = "name";
            cmbOccupation.SelectedValuePath = "id";
            cmbOccupation.ItemsSource = (occupations.ToList());

            var journeyTypes = m_soldarixEntities.tblJourneyType.OrderBy(d => d.sort);
            cmbJourneyType.DisplayMemberPath = "name";
            cmbJourneyType.SelectedValuePath = "id";
            cmbJourneyType.ItemsSource = (journeyTypes.ToList());

            var fuelTypes = m_soldarixEntities.tblFuelType.OrderBy(d => d.sort);
            cmbFuelType.DisplayMemberPath = "name";
            cmbFuelType.SelectedValuePath = "id";
            cmbFuelType.ItemsSource = (fuelTypes.ToList());

            var trades = m_soldarixEntities.tblTrades
                    .Select(d => d);
            cmbTradeType.DisplayMemberPath = "trade_name";
            cmbTradeType.SelectedValuePath = "trade_id";
            cmbTradeType.ItemsSource = (trades.ToList());

            //Set up Net2 dependent gui elements
            if (Utils.Net2.isConnectedToNet2) {
                cmbAccess.IsEnabled = true;
                IAccessLevels accessLevels = Utils.Net2.ViewAccessLevels();
                cmbAccess.ItemsSource = accessLevels.AccessLevelsDictionary();
                cmbAccess.DisplayMemberPath = "Value";
                cmbAccess.SelectedValuePath = "Key";
            }
            else {
                cmbAccess.IsEnabled = false;
            }

            // In edit mode the separate save-with-fingerprint button is shown. In add mode it is
            // hidden, because IsAddUser already sends every save down the fingerprint path.
            if (m_user != null) {
                IsAddUser = false;
                btnSaveWithFp.Visibility = Visibility.Visible;
                SetUpUser();
            } else {
                IsAddUser = true;
                btnSaveWithFp.Visibility = Visibility.Hidden;
                SetCSCSControls();
                SetJourneyControls();
            }
        }

        /// <summary>
        /// Loads the Net2 record and makes sure the location link, CSCS and travel rows exist. Any
        /// missing row is created and added to m_user's collections, so it is inserted at the next
        /// SaveChanges. The method then fills the controls from these rows.
        /// </summary>
        private void SetUpUser() {
            //Following user load up the Net2 database API
            if (Utils.Net2.isConnectedToNet2) {
                IUsers net2Users = Utils.Net2.ViewUserRecords(m_user.user_guid);
                if (net2Users != null) {
                    if (m_isDiag) MessageBox.Show(string.Concat("Diag: Net2 user count returned ", net2Users.UsersList().Count, " for user guid ", m_user.user_guid));
                    if (net2Users.UsersList().Count > 0) {
                        // When several Net2 users come back, only the first is used.
                        m_net2_user = net2Users.UsersList().First().Value;
                        if (m_isDiag) MessageBox.Show(string.Concat("Diag: Have net2 details for user ", m_net2_user.UserId, " - ", m_net2_user.Surname));
                    }
                } else {
                    if (m_isDiag) MessageBox.Show("Diag: User " + m_user.user_guid + " not found in net2");
                }

            }

            //Load up the workers location (e.g. the site)
            if (m_isDiag) MessageBox.Show("Diag: About to read user location record");
            // A user who has no link for this location yet gets a new one.
            m_tul = (from d in m_user.tblUserLocations where d.location_id == m_location_id select d).FirstOrDefault();

            if (m_tul == null) {
                m_tul = new tblUserLocations();
                m_tul.user_location_guid = Guid.NewGuid();
                m_tul.location_id = m_location_id;
                m_user.tblUserLocations.Add(m_tul);
            }

            //Load up cscs details for worker
            if (m_isDiag) MessageBox.Show("Diag: Reading CSCS details");
            // A user with no CSCS record gets one with an empty number.
            if (m_user.tblCSCS.Count == 0) {
                m_cscs = new tblCSCS();
                m_cscs.id = Guid.NewGuid();
                m_cscs.no = "";
                m_user.tblCSCS.Add(m_cscs);
            } else {
                m_cscs = (from t in m_user.tblCSCS select t).First();
            }

            if (m_use_breeam) {
                if (m_isDiag) MessageBox.Show("Diag: Reading Breeam details");
                try {
                    //Load up BREEAM travel details for worker
                    m_breamtemplate = (from d in m_user.tblBREEAMTemplate where d.location_id == m_location_id select d).FirstOrDefault();
                    if (m_breamtemplate == null) {
                        if (m_isDiag) MessageBox.Show("Diag: Adding breeam record");
                        m_breamtemplate = new tblBREEAMTemplates();
                        m_breamtemplate.id = Guid.NewGuid();
                        m_breamtemplate.user_guid = m_user.user_guid;
                        m_breamtemplate.location_id = m_location_id;

                        //Get the details from the other site that may have existing data
                        if (m_isDiag) MessageBox.Show("Diag: Getting breeam details from other location");

                        // The filtered search found nothing for this location, so any template
                        // returned here belongs to another location. Its journey, fuel and
                        // postcode are copied in as defaults.
                        var d_bream = m_user.tblBREEAMTemplate.FirstOrDefault();
                        if (d_bream != null) {
                            m_breamtemplate.journey_type_id = d_bream.journey_type_id;
                            m_breamtemplate.fuel_type_id = d_bream.fuel_type_id;
                            m_breamtemplate.postcode = d_bream.postcode;
                        }
                        m_user.tblBREEAMTemplate.Add(m_breamtemplate);
                    }
                    if (m_isDiag) MessageBox.Show("Diag: Reading existing Breeam travel types");
                    cmbJourneyType.SelectedValue = m_breamtemplate.journey_type_id;
                    // A fuel type of null or 0 is treated as not set and leaves the combo empty.
                    if (m_breamtemplate.fuel_type_id != null && m_breamtemplate.fuel_type_id != 0) {
                        cmbFuelType.SelectedValue = m_breamtemplate.fuel_type_id;
                    }

                    if (m_breamtemplate.postcode != null) {
                        txtPostcode.Text = m_breamtemplate.postcode.Trim();

                    }
                } catch (Exception e) {
                    // A failure in the travel block is reported, but the rest of the form is still
                    // filled in.
                    MessageBox.Show("SetupUser: Exception - " + e.Message + " --- " + e.InnerException);
                }
            }
            //Populate form with database details
            if (m_isDiag) MessageBox.Show("Diag: Populating form fields");
            cmbSupplier.SelectedValue = m_user.supplier_guid;
            txtLastName.Text = m_user.last_name;

            txtFirstname.Text = m_user.first_name;
            // A blank induction id leaves the textbox as it is.
            if (m_user.induction_id != null && !string.IsNullOrWhiteSpace(m_user.induction_id)) {
                txtInduction.Text = m_user.induction_id;
            }

            if (m_user.photo != null) {
                try {

                // The stored bytes are decoded into an image. If decoding fails, the error is
                // shown and logged and loading carries on without a picture.
                System.Drawing.Image dynamicImage = Helper.byteArrayToImage(m_user.photo);

                Border_Pic.Background =
                    new ImageBrush(Helper.GetImageStream(dynamicImage));
                } catch (Exception exception) {
                    MessageBox.Show("Photo format is not correct.");
                    Utils.MiscFunctions.UpdateLogFile(string.Format("Add user: Display photo error: {0} ", exception.Message));
                }
            }

            // A trade of 0 means none; SaveUserData stores 0 when no trade is selected.
            if (m_user.trade_id != 0)
                cmbTradeType.SelectedValue = m_user.trade_id;

            txtMobile.Text = m_user.mobile;

            this.cmbUserTypes.SelectedValue = m_user.user_type_id;
            this.chkPPE.IsChecked = m_tul.is_inducted;

            this.chkHnS.IsChecked = m_tul.is_jobsafety;

            if (m_cscs.no != null)
                this.txtCSCS.Text = m_cscs.no.Trim();
            if (m_cscs.cardtype_id != null) cmbCardType.SelectedValue = m_cscs.cardtype_id;
            this.cmbOccupation.SelectedValue = m_cscs.occupation_id;
            this.cmbPurpose.SelectedValue = m_cscs.visit_type_id;

            this.chkPassBack.IsChecked = m_cscs.allow_passback;

            // The expiry is shown only if it is no more than 365 days in the past. A card that
            // expired 100 days ago gives -100 days, which is greater than -365, so it is shown.
            // One that expired 400 days ago leaves the picker empty.
            if (m_cscs.valid_until != null && (m_cscs.valid_until - DateTime.Now) > (new TimeSpan(-365, 0, 0, 0)))
                dteCSCSEnd.SelectedDate = m_cscs.valid_until;

            this.InitializeComponent();

            // Each stored PPE row is matched to the list item with the same ppe_id. Rows from
            // every location are matched, not only this one.
            foreach (var item in m_user.tblUserPPE) {
                foreach (var ipp in lstPPE.Items) {
                    if (((tblPPEs)ipp).ppe_id == item.ppe_id) {
                        lstPPE.SelectedItems.Add(ipp);
                        break;
                    }
                }
            }

            if (m_net2_user != null) {
                cmbAccess.SelectedValue = m_net2_user.AccessLevelId;
            }


            // Runs after the values are set, because the enabled state depends on the selected
            // user type and journey type.
            SetCSCSControls();
            SetJourneyControls();
        }

        /// <summary>
        /// Gets the jpg byte array to be inserted into the database from the image control
        /// </summary>
        /// <param name="imageC">Source of image to be converted</param>
        /// <returns>The byte array of the converted JPEG</returns>
        public byte[] getJPGFromImageControl(BitmapImage imageC) {
            // Encodes the image as one JPEG frame in memory and returns the bytes.
            MemoryStream memStream = new MemoryStream();
            JpegBitmapEncoder encoder = new JpegBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(imageC));
            encoder.Save(memStream);
            return memStream.ToArray();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e) {
            // Confirmation is asked for only when a name has been typed. Answering No keeps the
            // window open.
            if (txtFirstname.Text.Length > 0 || txtLastName.Text.Length > 0) {
                if (MessageBox.Show("Are you sure you want to cancel?",
                    "Cancel adding a user", MessageBoxButton.YesNo) == MessageBoxResult.No)
                    return;
            }

            this.DialogResult = false;
            this.Close();
            return;
        }

        private void btnAddSupplier_Click(object sender, RoutedEventArgs e) {
            var frmSup = new Supplier();
            bool saved;
            // After a successful save, suppliers are reloaded so the new one is in the list before
            // it is selected.
            saved = (bool)frmSup.ShowDialog();
            if (saved) {
                var ds = m_soldarixEntities.tblSuppliers.OrderBy(d => d.supplier_name);
                cmbSupplier.ItemsSource = (ds.ToList());
                cmbSupplier.SelectedValue = frmSup.Supplier_Guid;
                frmSup.Close();
            }
        }

        private void Window_Activated(object sender, EventArgs e) {

        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            // Whenever this window closes, the owner window is shown again, if one was set.
            if (Owner != null) Owner.Show();
        }

        /// <summary>
        /// Recursively resets the border of every TextBox, ComboBox, CheckBox and ListBox to light
        /// gray, clearing red marks from an earlier validation. Types are compared exactly, so
        /// subclasses of these controls are not reset.
        /// </summary>
        public void EnumVisual(Visual myVisual) {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(myVisual); i++) {
                // Retrieve child visual at specified index value.
                Visual childVisual = (Visual)VisualTreeHelper.GetChild(myVisual, i);
                if (childVisual.GetType() == typeof(TextBox))
                    ((TextBox)childVisual).BorderBrush = Brushes.LightGray;
                if (childVisual.GetType() == typeof(ComboBox))
                    ((ComboBox)childVisual).BorderBrush = Brushes.LightGray;
                if (childVisual.GetType() == typeof(CheckBox))
                    ((CheckBox)childVisual).BorderBrush = Brushes.LightGray;
                if (childVisual.GetType() == typeof(ListBox))
                    ((ListBox)childVisual).BorderBrush = Brushes.LightGray;
                EnumVisual(childVisual);
            }
        }

        public void CheckObject(Control obj, string msg) {
            // Hidden and disabled controls are skipped.
            if (obj.Visibility != System.Windows.Visibility.Visible || !obj.IsEnabled)
                return;

            // The rules per control type: a TextBox fails when its text is blank, a ComboBox when
            // its text is blank, a CheckBox when unchecked, and a ListBox when nothing is
            // selected. Each failure adds msg as a line, turns the border red and sets _IsError.
            if (obj.GetType() == typeof(TextBox) && string.IsNullOrWhiteSpace(((TextBox)obj).Text)) {
                _ErrorMessage = _ErrorMessage + msg + Environment.NewLine;
                ((TextBox)obj).BorderBrush = Brushes.Red;
                _IsError = true;
            }

            if (obj.GetType() == typeof(ComboBox) && string.IsNullOrWhiteSpace(((ComboBox)obj).Text)) {
                _ErrorMessage = _ErrorMessage + msg + Environment.NewLine;
                ((ComboBox)obj).BorderBrush = Brushes.Red;
                _IsError = true;
            }

            if (obj.GetType() == typeof(CheckBox) && !((CheckBox)obj).IsChecked.Value) {
                _ErrorMessage = _ErrorMessage + msg + Environment.NewLine;
                ((CheckBox)obj).BorderBrush = Brushes.Red;
                _IsError = true;
            }

            if (obj.GetType() == typeof(ListBox) && ((ListBox)obj).SelectedItems.Count <= 0) {
                _ErrorMessage = _ErrorMessage + msg + Environment.NewLine;
                ((ListBox)obj).BorderBrush = Brushes.Red;
                _IsError = true;
            }

        }

        public bool ValidateForm() {
            // The flag and message are reset and borders cleared first, so every check below
            // starts clean and one message box can list all the failures.
            _ErrorMessage = "Please enter the following information:-" + Environment.NewLine + Environment.NewLine;
            _IsError = false;

            EnumVisual(this);

            CheckObject(txtFirstname, "first name");
            CheckObject(txtLastName, "last name");
            CheckObject(txtMobile, "mobile number");
            CheckObject(cmbUserTypes, "user type");
            CheckObject(cmbSupplier, "company");
            CheckObject(cmbPurpose, "purpose of visit");
            CheckObject(cmbOccupation, "occupation");
            CheckObject(lstPPE, "PPE");
            // Journey, fuel and postcode are disabled unless m_use_breeam is true, and the access
            // level is disabled without a Net2 connection. The visibility and enabled rule in
            // CheckObject skips them in those cases.
            CheckObject(cmbJourneyType, "journey method");
            CheckObject(cmbFuelType, "fuel type");
            CheckObject(txtPostcode, "postcode");
            CheckObject(cmbTradeType, "trade type");
            CheckObject(cmbAccess, "access level");

            CheckObject(chkPPE, "confirm safety");
            CheckObject(chkHnS, "confirm induction");

            // Checking for duplicate record
            if (m_user == null && txtFirstname.Text != "" && txtLastName.Text != "") {
                CheckForDuplicateUser(txtFirstname.Text, txtLastName.Text);
            }

            if (_IsError) {
                MessageBox.Show(_ErrorMessage, "Error Message", MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }
            return true;

        }

        private void CheckForDuplicateUser(string first_name, string last_name) {

            // The comparison is case-insensitive on both names, so "john" and "SMITH" match a
            // stored "John Smith". Every match is listed with its mobile and supplier name, and
            // _IsError is set, which refuses the add.
            IQueryable<tblUsers> duplicate_records = m_soldarixEntities.tblUsers.Where(f => f.first_name.ToLower() == first_name.ToLower() &&
                                                                                          f.last_name.ToLower() == last_name.ToLower());

            if (duplicate_records.Count() > 0) {
                _ErrorMessage = _ErrorMessage +
                                Environment.NewLine +
                                "Following duplicate Record Match Found :-" +
                                Environment.NewLine + Environment.NewLine;

                foreach (var d in duplicate_records) {
                    _ErrorMessage = _ErrorMessage +
                                    "    " +
                                    d.first_name +
                                    " " +
                                    d.last_name +
                                    " - Mobile: " +
                                    d.mobile +
                                    ", Subcontractor: " +
                                    d.tblSuppliers.supplier_name +
                                    Environment.NewLine;
                }

                _ErrorMessage = _ErrorMessage +
                                Environment.NewLine +
                                "Please cancel addition and edit existing record instead. The persons name has to be unique." +
                                Environment.NewLine;
                _IsError = true;
            }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e) {
            Button button = (Button)sender;
            string tag = button.Tag.ToString();

            // The save continues into fingerprint enrolment for the button tagged "WithFP" or
            // whenever a user is being added; otherwise only the details are saved.
            if(tag.Equals("WithFP") || IsAddUser) {
                SaveUserData(true);
            } else {
                SaveUserData(false);
            }
        }

        /// <summary>
        /// On success the data is saved, pushed to Net2 and the window closes. If validation
        /// refuses, the window stays open with the form as entered. Exceptions are reported and
        /// also leave the window open.
        /// </summary>
        void SaveUserData(bool isFp) {
            bool saved = false;
            try {

                if (ValidateForm()) {
                    if (m_isDiag) MessageBox.Show("Diag: About to save user details at location " + m_location_id);
                    // if new user, create a unique id
                    if (m_user == null) {
                        if (m_isDiag) MessageBox.Show("Diag: New user");
                        m_user = new tblUsers();
                        m_user.user_guid = Guid.NewGuid();
                        m_user.client_id = m_device.client_id;

                        m_tul = new tblUserLocations();
                        m_tul.user_location_guid = Guid.NewGuid();
                        m_tul.location_id = m_location_id;
                        m_user.tblUserLocations.Add(m_tul);

                        //Create accompanying breeam template if in this mode
                        if (m_use_breeam) {
                            m_breamtemplate = new tblBREEAMTemplates();
                            m_breamtemplate.id = Guid.NewGuid();
                            m_breamtemplate.user_guid = m_user.user_guid;
                            m_breamtemplate.location_id = m_location_id;
                            m_user.tblBREEAMTemplate.Add(m_breamtemplate);
                        }

                        //Create accompanying cscs card
                        m_cscs = new tblCSCS();
                        m_cscs.id = Guid.NewGuid();
                        m_cscs.no = txtCSCS.Text.Trim();
                        m_user.tblCSCS.Add(m_cscs);


                        m_soldarixEntities.tblUsers.Add(m_user);
                    }

                    if (m_isDiag) MessageBox.Show("Diag: About to populate user record with details");

                    // These direct casts rely on ValidateForm having required a supplier and a
                    // user type.
                    m_user.supplier_guid = (Guid)cmbSupplier.SelectedValue;
                    m_user.last_name = txtLastName.Text.Trim();
                    m_user.first_name = txtFirstname.Text.Trim();
                    m_user.mobile = txtMobile.Text.Trim();
                    m_user.user_type_id = (int)cmbUserTypes.SelectedValue;

                    if (cmbTradeType.SelectedValue != null) {
                        m_user.trade_id = (int)cmbTradeType.SelectedValue;
                    } else {
                        m_user.trade_id = 0;
                    }

                    if (!string.IsNullOrWhiteSpace(txtInduction.Text)) {
                        m_user.induction_id = txtInduction.Text;
                    }

                    if (phototaken) {
                        m_user.photo = PhotoCaptured;
                        // This SaveChanges writes every pending change at this point, including a
                        // new user added above, before the remaining fields are copied.
                        m_soldarixEntities.SaveChanges();
                        phototaken = false;
                    }

                    if (m_isDiag) MessageBox.Show("Diag: About to save inducted flags");
                    // IsChecked.Value reads the checkbox state; validation has already required
                    // both boxes to be ticked when they are enabled.
                    m_tul.is_inducted = chkPPE.IsChecked.Value;
                    m_tul.is_jobsafety = chkHnS.IsChecked.Value;

                    if (m_isDiag) MessageBox.Show("Diag: About to save CSCS details");
                    m_cscs.no = this.txtCSCS.Text.Trim();
                    if (cmbOccupation.SelectedValue != null)
                        m_cscs.occupation_id = (int)cmbOccupation.SelectedValue;
                    if (cmbCardType.SelectedValue != null)
                        m_cscs.cardtype_id = (int)cmbCardType.SelectedValue;
                    // The accreditation is always stored as 0.
                    m_cscs.accreditation_id = 0;

                    if (cmbPurpose.SelectedValue != null)
                        m_cscs.visit_type_id = (int)cmbPurpose.SelectedValue;

                    m_cscs.enabled = true;
                    m_cscs.allow_passback = chkPassBack.IsChecked.Value;
                    // A cleared date picker leaves the stored expiry unchanged.
                    if (dteCSCSEnd.SelectedDate != null)
                        m_cscs.valid_until = dteCSCSEnd.SelectedDate;

                    if (m_isDiag) MessageBox.Show("Diag: About to save PPE details");
                    SavePPE(m_location_id);

                    if (m_use_breeam) {
                        if (m_isDiag) MessageBox.Show("Diag: About to save Breeam details");

                        // The fuel type and postcode are written only when a fuel type is
                        // selected.
                        m_breamtemplate.journey_type_id = (int)cmbJourneyType.SelectedValue;
                        m_breamtemplate.location_id = m_location_id;
                        if (cmbFuelType.SelectedValue != null) {
                            m_breamtemplate.fuel_type_id = (int)cmbFuelType.SelectedValue;
                            m_breamtemplate.postcode = txtPostcode.Text;
                        }
                    }

                    if (m_isDiag) MessageBox.Show("Diag: About to save entities");
                    m_soldarixEntities.SaveChanges();

                    // Runs after the database save, so the saved details stay even if the Net2
                    // step fails. The window closes either way.
                    GetFingerprints(isFp);
                    saved = true;
                    //Close after prompting and saving or not to fingerprint
                    this.Close();
                }
            } catch (DbEntityValidationException ex) {
                MessageBox.Show("AddUser: Exception: Check log file for more info -" + Environment.NewLine + ex.Message + Environment.NewLine);
                foreach (DbEntityValidationResult result in ex.EntityValidationErrors) {
                    Utils.MiscFunctions.UpdateLogFile("[AddUser.cs][SaveUserData] - " +
                                 string.Format("Entity of type \"{0}\" in state \"{1}\" has the following validation errors:",
                                 result.Entry.Entity.GetType().Name, result.Entry.State));

                    foreach (DbValidationError error in result.ValidationErrors) {
                        Utils.MiscFunctions.UpdateLogFile(string.Format("- Property: \"{0}\", Error: \"{1}\"",
                                 error.PropertyName, error.ErrorMessage));
                    }
                }
            }
            catch (Exception e) {
                MessageBox.Show("AddUser: Exception:-" + Environment.NewLine + e.Message + Environment.NewLine +
                                                    "Inner exception:-" + Environment.NewLine + e.InnerException + Environment.NewLine +
                                                    "Stack:-" + Environment.NewLine + e.StackTrace);
                
            } finally {
                // A refused or failed attempt keeps the captured photo for the next save.
                if (saved)
                    PhotoCaptured = null;
                // Guid.Empty tells the caller that nothing was saved.
                SavedUserId = saved && m_user != null ? (m_user.user_guid) : Guid.Empty;
            }
        }

        private void frmRFP_Closed(object sender, EventArgs e) {
            // Shows this window again when the window wired to this handler closes.
            this.Show();
        }

        /// <summary>
        /// Updates users PPE details based on multi select PPE list box
        /// </summary>
        /// <param name="location_id"></param>
        private void SavePPE(int location_id) {
            // The rows for this location are compared with the selected items. A selected item
            // that matches a stored row is dropped from the working list. A stored row with no
            // match is removed from both the user's collection and the context set, so SaveChanges
            // deletes it. The selected items left over become new rows. For example, stored {1,3}
            // and selected {3,5} gives: 1 deleted, 3 kept, 5 added. Rows for other locations are
            // untouched.
            var location_ppe = m_user.tblUserPPE.Where(ul => ul.location_id == location_id).ToList();
            var current_ppe_list = new List<tblPPEs>();
            foreach (tblPPEs v in lstPPE.SelectedItems) {
                current_ppe_list.Add(v);
            }
            // The loop runs over a ToList snapshot, so removing rows from m_user.tblUserPPE does
            // not disturb it.
            for (int item = 0; item < location_ppe.Count(); item++) {
                var ol = location_ppe.ElementAt(item);
                bool found = false;
                foreach (tblPPEs cl in current_ppe_list) {
                    if (cl.ppe_id == ol.ppe_id) {
                        // The break right after Remove stops the foreach before it steps over the
                        // changed list.
                        current_ppe_list.Remove(cl);
                        found = true;
                        break;
                    }
                }
                if (!found) {
                    m_user.tblUserPPE.Remove(ol);
                    m_soldarixEntities.tblUserPPE.Remove(ol);
                }
            }
            foreach (tblPPEs cl in current_ppe_list) {
                var new_ppe = new tblUserPPEs();
                new_ppe.user_ppe_guid = Guid.NewGuid();
                new_ppe.location_id = location_id;
                new_ppe.ppe_id = cl.ppe_id;
                m_user.tblUserPPE.Add(new_ppe);
            }

        }

        private void cmbUserTypes_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            SetCSCSControls();
        }

        private void cmbJourneyType_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            SetJourneyControls();
        }

        /// <summary>
        /// Based on the type of user (e.g. child) some elements of the gui are enabled to be altered
        /// or disabled.
        /// </summary>
        private void SetCSCSControls() {
            // User type ids 4 and 5 disable the CSCS fields; any other id enables them. With no
            // selection, nothing changes.
            if (cmbUserTypes.SelectedValue != null) {
                Boolean enabled = ((int)cmbUserTypes.SelectedValue == 4 || (int)cmbUserTypes.SelectedValue == 5) ? false : true;
                txtCSCS.IsEnabled = enabled;
                dteCSCSEnd.IsEnabled = enabled;
                cmbCardType.IsEnabled = enabled;
                cmbOccupation.IsEditable = enabled;
            }
        }
        /// <summary>
        /// Breeam travel fields are enabled only for breeam locations (where enabled via administrator module)
        /// </summary>
        private void SetJourneyControls() {

            cmbJourneyType.IsEnabled = m_use_breeam;

            // Fuel and postcode also need a journey type. This method runs again whenever the
            // journey type changes.
            cmbFuelType.IsEnabled = (m_use_breeam && cmbJourneyType.SelectedValue != null) ? true : false;
            txtPostcode.IsEnabled = (m_use_breeam && cmbJourneyType.SelectedValue != null) ? true : false;

        }

        private void btnTakePhoto_Click(object sender, RoutedEventArgs e) {
            CameraWindow photoWindow = null;
            try {

                photoWindow = new CameraWindow();
                // An exception that CameraWindow records during construction is rethrown here, so
                // the catch below logs and shows it.
                if (photoWindow.ExceptionFound != null)
                    throw photoWindow.ExceptionFound;

                photoWindow.ShowDialog();
                // Closing the camera without a photo keeps any earlier capture.
                if (photoWindow.Photo != null) {
                    Border_Pic.Background = new ImageBrush(Helper.GetImageStream(photoWindow.Photo));


                    // The photo is stored as BMP bytes copied into PhotoCaptured, and it waits
                    // there until the next save.
                    var data = SoldarixSQL.GetByteArray(photoWindow.Photo, System.Drawing.Imaging.ImageFormat.Bmp);

                    var length = data.Length;
                    PhotoCaptured = new byte[length];

                    Array.Copy(data, PhotoCaptured, length);

                    phototaken = true;
                }

            } catch (Exception ex) {
                Utils.MiscFunctions.UpdateLogFile("[AddUser][BtnTakePhoto_Click]"+ex.ToString());
                MessageBox.Show("Error occured initializing camera" + ex.Message);
            } finally {
                photoWindow = null;
            }

        }

        private void btnFingerprints_Click(object sender, RoutedEventArgs e) {

        }
        void GetFingerprints(bool isFp) {

            // If there is no connection, the title gets the " - No Net2 Connection" suffix. Any
            // failure ends in the warning below.
            String net2ResultMessage = "Net2 Save Failed";

            if (Utils.Net2.isConnectedToNet2) {
                if (m_isDiag) MessageBox.Show("Diag: About to save details to Net2");
                // The user is saved to Net2 with the selected access level, passing the existing
                // Net2 record when there is one. On success the method returns before the warning.
                if (Utils.Net2.Net2User(m_user, (int)cmbAccess.SelectedValue, m_net2_user)) {
                    if (isFp) {
                        // Enrolment needs at least one reader row. Without one, only a warning is
                        // shown, and the user is already saved.
                        int count = m_soldarixEntities.tblReader.Count();
                        if (count == 0) {
                            MessageBox.Show("User details saved but can't scan user fingerprint as no fingerprint reader defined. Please add FP readers and try again.", "No FP Readers", MessageBoxButton.OK, MessageBoxImage.Warning);
                        } else {
                            if (m_isDiag) MessageBox.Show("Diag: About to give option to scan fp");
                            InitializeFingerprintReader();
                        }
                    }

                    return;
                }
            } else net2ResultMessage += " - No Net2 Connection";

            MessageBox.Show("User details cannot be saved to Net2, correct connection issue and re-edit user details to enroll user fingerprint", net2ResultMessage, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        /// <summary>
        /// Opens the scanner, reads its configuration, then shows RegisterFP for the Net2 user id.
        /// That id is the existing record's id, or otherwise the last user Utils.Net2 created,
        /// which is the record just made by GetFingerprints. Errors are shown in a message box.
        /// </summary>
        private void InitializeFingerprintReader() {
            try {
                SDKHelper.LumiSDKHelper.OpenScanner();
                LumiSDKHelper.LUMI_CONFIG sdkConfig = new LumiSDKHelper.LUMI_CONFIG();
                LumiSDKHelper.GetConfig(ref sdkConfig);

                RegisterFP registerFP = new RegisterFP();

                if (m_net2_user == null) {
                    registerFP.UserId = Utils.Net2.LastCreatedUserId();
                    if (m_isDiag) MessageBox.Show("Diag: Using LastCreatedUserId [" + registerFP.UserId + "]");
                } else {
                    registerFP.UserId = m_net2_user.UserId;
                    if (m_isDiag) MessageBox.Show("Diag: Using UserId [" + registerFP.UserId + "]");
                }
                if (m_isDiag) MessageBox.Show("Diag: About to show registerfp form");
                // The name shown is the saved first and last name in upper case.
                registerFP.UserName = m_user.first_name.ToUpper() + " " + m_user.last_name.ToUpper();
                registerFP.ShowDialog();

            } catch (Exception ex) { MessageBox.Show(ex.Message); }

        }

        /// <summary>
        /// Finds the readers and reads the first one holding a card. If the expiry is blank, the
        /// card is read once more, but only when there is an internet connection. The method stops
        /// if the read failed, then fills the fields, resolves the card type and takes the card
        /// photo. Any exception is logged and shown.
        /// </summary>
        private void btnReadCscs_Click(object sender, RoutedEventArgs e) {

            CSCSSmartCardAPI cscsAPI = new CSCSSmartCardAPI();
            CSCSOpenData cardData = new CSCSOpenData();
            var errorMessage = string.Empty;
            try {
                var readerOptions = cscsAPI.GetReaderNames();
                if (readerOptions == null) {
                    errorMessage = "CSCS Card reader is not found.";
                    Utils.MiscFunctions.UpdateLogFile(errorMessage);
                    MessageBox.Show(errorMessage);
                    return;
                }

                // card data is atuomatically synced when card is read
                cardData = GetCardDataSync(cscsAPI, cardData, readerOptions);

                LogCardData(cardData);

                if (!cardData.CardPresent) {
                    errorMessage = "CSCS card not found.";
                    Utils.MiscFunctions.UpdateLogFile(errorMessage);
                    MessageBox.Show(errorMessage);
                    return;
                }

                // check the synced status.For the first sync of a new card, this may take a while. We need to wait until it is synced.
                if (string.IsNullOrWhiteSpace(cardData.Expiry)) {
                    LogCardData(cardData);
                    if (Utils.MiscFunctions.IsConnectedToInternet())
                        cardData = GetCardDataSync(cscsAPI, cardData, readerOptions);
                    else {
                        errorMessage = "Cannot sync CSCS card data. Check your internet connection";
                        Utils.MiscFunctions.UpdateLogFile(errorMessage);
                        MessageBox.Show(errorMessage);
                    }

                }


                #region display downloaded data
                if (!cardData.ReadSuccess) {
                    errorMessage = "Error reading CSCS Card. Check the log file for error details";
                    Utils.MiscFunctions.UpdateLogFile(errorMessage);
                    MessageBox.Show(errorMessage);
                    return;
                }

                // The card number is always overwritten, and the expiry whenever the card gives
                // one. Names are filled only when blank, and both come from the same Name field.
                setCscsNo(cardData.CSCSNumber);
                setExpiryDate(cardData.Expiry);
                setFirstName(cardData.Name);
                setLastName(cardData.Name);

                // The lookup name is the colour, " - ", and the type joined together; a colour of
                // "Blue" and a type of "Labourer" give "Blue - Labourer".
                var cardtype = cardData.CardColour + " - " + cardData.CardType;
                var dbCardtype = m_soldarixEntities.tblCSCSCardType.FirstOrDefault(ct => ct.name.Equals(cardtype));
                if (dbCardtype != null) {
                    cmbCardType.SelectedValue = dbCardtype.id;
                } else {
                    try {
                        // A separate context means this SaveChanges writes only the new card type,
                        // not the user edits pending in m_soldarixEntities.
                        SoldarixClientDBEntities se = new SoldarixClientDBEntities();
                        var newCardtype = new tblCSCSCardType();
                        newCardtype.name = cardtype;
                        // The new id is one more than the highest stored id.
                        newCardtype.id = se.tblCSCSCardType.Max(t => t.id) + 1;
                        se.tblCSCSCardType.Add(newCardtype);
                        se.SaveChanges();
                        // The new row is already in the database, so requerying through
                        // m_soldarixEntities finds it.
                        UpdatecmbCardtype(newCardtype);

                    } catch (Exception ex) {
                        errorMessage = "Card type is not available. " + ex.Message;
                        Utils.MiscFunctions.UpdateLogFile(errorMessage+ex.ToString());
                        MessageBox.Show(errorMessage);
                    }
                }


                #endregion

                #region display image

                // The card image bytes become a Bitmap. That Bitmap is shown and kept as
                // PhotoCaptured, so the next save writes it to the user.
                Bitmap image = (Bitmap)new ImageConverter().ConvertFrom(cardData.Image);

                this.Border_Pic.Background = new ImageBrush(Helper.GetImageStream(image));

                PhotoCaptured = Helper.imageToByteArray(image);

                phototaken = true;

                #endregion

            } catch (Exception ex) {
                Utils.MiscFunctions.UpdateLogFile( ex.ToString());
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Each property is read in its own try block, so one getter that throws does not stop the
        /// others. Everything is written as one log entry.
        /// </summary>
        private void LogCardData(CSCSOpenData cardData) {
            var data=new StringBuilder();
            data.Append("\r\n==== Card Data ====");
            try { data.Append("\r\nName:");data.Append(cardData.Name); } catch (Exception) { }
            try { data.Append("\r\nCSCS No:");data.Append(cardData.CSCSNumber); } catch (Exception) { }
            try { data.Append("\r\nExpiry date:");data.Append(cardData.Expiry); } catch (Exception) { }
            try { data.Append("\r\nCard type:");data.Append(cardData.CardType); } catch (Exception) { }
            try { data.Append("\r\nCard color:");data.Append(cardData.CardColour); } catch (Exception) { }
            try { data.Append("\r\nCard present:");data.Append(cardData.CardPresent.ToString()); } catch (Exception) { }
            try { data.Append("\r\nCard terminated:");data.Append(cardData.CardTerminated.ToString()); } catch (Exception) { }
            try { data.Append("\r\nCard foil:");data.Append(cardData.Foil); } catch (Exception) { }
            try { data.Append("\r\nCard expired:");data.Append(cardData.IsExpired.ToString()); } catch (Exception) { }
            try { data.Append("\r\nSync success:");data.Append(cardData.SynchronisationSuccess.ToString()); } catch (Exception) { }
            try { data.Append("\r\nCard scheme name:");data.Append(cardData.SchemeName); } catch (Exception) { }
            try { data.Append("\r\nCard reader name:");data.Append(cardData.ReaderName); } catch (Exception) { }
            try { data.Append("\r\nCard read success:");data.Append(cardData.ReadSuccess.ToString()); } catch (Exception) { }
            data.AppendLine("\r\n===================");
            Utils.MiscFunctions.UpdateLogFile(data.ToString());
        }

        private void setFirstName(string fname) {
            // A typed first name is never overwritten.
            if (string.IsNullOrWhiteSpace(txtFirstname.Text))
                txtFirstname.Text = Utils.MiscFunctions.GetFirstname(fname);
        }
        private void setLastName(string lname) {
            // A typed last name is never overwritten.
            if (string.IsNullOrWhiteSpace(txtLastName.Text))
                txtLastName.Text = Utils.MiscFunctions.GetLastname(lname);
        }

        private void setExpiryDate(string expiryDate) {
            // A blank expiry, as on a card not yet synced, leaves the date as it is. DateTime.Parse
            // throws on an unparsable one; the caller's catch reports it.
            if (string.IsNullOrWhiteSpace(expiryDate))
                return;
            // DateTime.Parse uses the current culture.
            DateTime exDate = DateTime.Parse(expiryDate);

            // DateTime.MinValue and DateTime.MaxValue are ignored. Any other date goes through
            // Utils.MiscFunctions.GetExpiryEOM before it is shown.
            if (DateTime.MinValue != exDate && DateTime.MaxValue != exDate)
                dteCSCSEnd.SelectedDate = Utils.MiscFunctions.GetExpiryEOM(exDate);
        }

        private void setCscsNo(string cscsNo) {
            txtCSCS.Text = cscsNo;
        }

        /// <summary>
        /// Readers are tried in order, each one logged, and the loop stops at the first with a card
        /// present. If no reader has a card, the last reader's result is returned. An empty reader
        /// array returns cardData unchanged.
        /// </summary>
        private static CSCSOpenData GetCardDataSync(CSCSSmartCardAPI api, CSCSOpenData cardData, string[] readers) {
            foreach (var r in readers) {
                Utils.MiscFunctions.UpdateLogFile(r);
                cardData = api.ReadAndSyncCSCSCard(r);
                if (cardData.CardPresent) break;
            }
            return cardData;
        }

        private void UpdatecmbCardtype(tblCSCSCardType newCardtype) {
            // The source is cleared before rebinding, so the combo takes the fresh sorted list,
            // and then the new card type is selected.
            cmbCardType.ItemsSource = null;
            var ds = m_soldarixEntities.tblCSCSCardType.OrderBy(d => d.name).ToList();
            cmbCardType.DisplayMemberPath = "name";
            cmbCardType.SelectedValuePath = "id";
            cmbCardType.ItemsSource = ds;
            cmbCardType.SelectedValue = newCardtype.id;
        }
    }

}
