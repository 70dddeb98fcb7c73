/*
 * Entity Framework database-first context that opens the client database and exposes each table as
 * a DbSet. Queries such as the one in Site start from these sets, for example tblTimes. Each DbSet
 * property name is the table name, while the entity class may carry a plural suffix, as with
 * tblBREEAM over tblBREEAMs. A caller creates a context, queries it, and disposes it once the
 * results are materialized.
 */
namespace BriveLio
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    /// <summary>
    /// Entity Framework context over the client database, built from the "SoldarixClientDBEntities"
    /// connection string in the config file rather than from code-first conventions.
    /// </summary>
    public class SoldarixClientDBEntities : DbContext
    {
        /// <summary>
        /// The "name=" form makes Entity Framework look the connection string up in the config
        /// file. If no entry has that name, it throws instead of falling back to a database named
        /// by convention.
        /// </summary>
        public SoldarixClientDBEntities()
            : base("name=SoldarixClientDBEntities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // This method runs only when the model has to be built by code-first conventions, for
            // example when the config gives a plain connection string without model metadata.
            // Throwing here stops a context from running against a model inferred from these
            // classes.
            throw new UnintentionalCodeFirstException();
        }
    
        /// <summary>
        /// The DbSet properties are virtual, so a subclass or test double can override them.
        /// </summary>
        public virtual DbSet<tblBREEAMs> tblBREEAM { get; set; }
        public virtual DbSet<tblCSCS> tblCSCS { get; set; }
        public virtual DbSet<tblCSCSCardType> tblCSCSCardType { get; set; }
        public virtual DbSet<tblDeviceErrors> tblDeviceErrors { get; set; }
        public virtual DbSet<tblDevices> tblDevices { get; set; }
        public virtual DbSet<tblEvacuation> tblEvacuation { get; set; }
        public virtual DbSet<tblEvacuationTypes> tblEvacuationTypes { get; set; }
        public virtual DbSet<tblEvacuationUsers> tblEvacuationUsers { get; set; }
        public virtual DbSet<tblFingerPrints> tblFingerPrints { get; set; }
        public virtual DbSet<tblFuelType> tblFuelType { get; set; }
        public virtual DbSet<tblJourneyType> tblJourneyType { get; set; }
        public virtual DbSet<tblLocationPPEs> tblLocationPPE { get; set; }
        public virtual DbSet<tblLocations> tblLocations { get; set; }
        public virtual DbSet<tblOccupation> tblOccupation { get; set; }
        public virtual DbSet<tblPCs> tblPC { get; set; }
        public virtual DbSet<tblPPEs> tblPPE { get; set; }
        public virtual DbSet<tblReaders> tblReader { get; set; }
        public virtual DbSet<tblSuppliers> tblSuppliers { get; set; }
        public virtual DbSet<tblSupplierTrades> tblSupplierTrades { get; set; }
        public virtual DbSet<tblTimes> tblTimes { get; set; }
        public virtual DbSet<tblTrades> tblTrades { get; set; }
        public virtual DbSet<tblUserLocations> tblUserLocations { get; set; }
        public virtual DbSet<tblUserPPEs> tblUserPPE { get; set; }
        public virtual DbSet<tblUsers> tblUsers { get; set; }
        public virtual DbSet<tblUserTypes> tblUserType { get; set; }
        public virtual DbSet<tblVersions> tblVersion { get; set; }
        public virtual DbSet<tblVisitType> tblVisitType { get; set; }
        public virtual DbSet<tblBREEAMTemplates> tblBREEAMTemplate { get; set; }
    }
}
