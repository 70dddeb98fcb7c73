namespace BriveLio.Validation
{
    /// <summary>
    /// DataContext of the Add User form; nothing on it is bound.
    /// </summary>
    public class User
    {
    }

    /// <summary>
    /// DataContext of the Admin form; nothing on it is bound.
    /// </summary>
    public class Admins
    {
    }

    /// <summary>
    /// DataContext of the Reader form; nothing on it is bound.
    /// </summary>
    public class ReaderValidation
    {
    }

    /// <summary>
    /// DataContext of the Contractor form, whose name box binds SupplierName.
    /// </summary>
    public class Suppliers
    {
        public string SupplierName { get; set; }
    }
}
