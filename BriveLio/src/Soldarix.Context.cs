/*
 * Gives the program one Entity Framework ObjectContext through which it queries and inserts rows
 * for each entity type it declares. Each entity type has a private cached set field, a read-only
 * property that builds the set on first read with CreateObjectSet, and an AddTo method that hands
 * a new object to the same set by name through AddObject. The three constructors differ only in
 * how the connection is supplied; each names the same default container and turns lazy loading on.
 * Added objects stay tracked in memory until the inherited SaveChanges writes them.
 */
namespace BriveLio
{
    using System.Data.Entity.Core.EntityClient;
    using System.Data.Entity.Core.Objects;
    
    /// <summary>
    /// Sets and tracked objects cached here belong to the instance, so two instances each build
    /// their own sets and track their own changes.
    /// </summary>
    public class SoldarixEntities : ObjectContext
    {
        /// <summary>
        /// Reads the connection string entry named "SoldarixEntities" from the application config;
        /// the second argument is the default container name used to resolve the set names below.
        /// </summary>
        public SoldarixEntities()
            : base("name=SoldarixEntities", "SoldarixEntities")
        {
            // With lazy loading on, reading a navigation property of an entity this context
            // returned runs a query at that moment, so such reads need the context still open;
            // every constructor makes the same assignment, so behaviour does not depend on which
            // one was used.
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Accepts either a full entity connection string, which must carry the model metadata and
        /// provider details, or a "name=" reference to a config entry like the parameterless
        /// constructor uses.
        /// </summary>
        public SoldarixEntities(string connectionString)
            : base(connectionString, "SoldarixEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Builds the context over an EntityConnection the caller already created, with the same
        /// default container name as the other constructors.
        /// </summary>
        public SoldarixEntities(EntityConnection connection)
            : base(connection, "SoldarixEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Each field stays null until its property is first read, so constructing the context
        /// builds no sets; a set is created only for the tables a caller actually touches.
        /// </summary>
        private ObjectSet<tblBREEAM> _tblBREEAMs;
        private ObjectSet<tblDeviceError> _tblDeviceErrors;
        private ObjectSet<tblDevice> _tblDevices;
        private ObjectSet<tblEvacuation> _tblEvacuations;
        private ObjectSet<tblEvacuationType> _tblEvacuationTypes;
        private ObjectSet<tblEvacuationUser> _tblEvacuationUsers;
        private ObjectSet<tblFingerPrint> _tblFingerPrints;
        private ObjectSet<tblFuelType> _tblFuelTypes;
        private ObjectSet<tblJourneyType> _tblJourneyTypes;
        private ObjectSet<tblLocationPPE> _tblLocationPPEs;
        private ObjectSet<tblLocation> _tblLocations;
        private ObjectSet<tblPPE> _tblPPEs;
        private ObjectSet<tblSupplier> _tblSuppliers;
        private ObjectSet<tblUserLocation> _tblUserLocations;
        private ObjectSet<tblUserPPE> _tblUserPPEs;
        private ObjectSet<tblUser> _tblUsers;
        private ObjectSet<tblUserType> _tblUserTypes;
        private ObjectSet<tblVersion> _tblVersions;
        private ObjectSet<tblVisitType> _tblVisitTypes;
        private ObjectSet<tblTrade> _tblTrades;
        private ObjectSet<tblPC> _tblPCs;
        /// <summary>
        /// Unlike the others, this field, its property and its set name are not pluralized; the
        /// string "tblCSCS" must still match the entity set name in the model.
        /// </summary>
        private ObjectSet<tblCSCS> _tblCSCS;
        private ObjectSet<tblSupplierTrade> _tblSupplierTrades;
        private ObjectSet<tblReader> _tblReaders;
        private ObjectSet<tblCSCSCardType> _tblCSCSCardTypes;
        private ObjectSet<tblOccupation> _tblOccupations;
        private ObjectSet<tblBREEAMTemplate> _tblBREEAMTemplates;
        private ObjectSet<tblTime> _tblTimes;
    
        /// <summary>
        /// On the first read _tblBREEAMs is null, so CreateObjectSet builds the set for
        /// "tblBREEAMs" and stores it; every later read returns that same stored instance. A name
        /// that matched no entity set in the container would fail here on first read, not in the
        /// constructor.
        /// </summary>
        public ObjectSet<tblBREEAM> tblBREEAMs { get { return _tblBREEAMs ?? (_tblBREEAMs = CreateObjectSet<tblBREEAM>("tblBREEAMs")); } }
        public ObjectSet<tblDeviceError> tblDeviceErrors { get { return _tblDeviceErrors ?? (_tblDeviceErrors = CreateObjectSet<tblDeviceError>("tblDeviceErrors")); } }
        public ObjectSet<tblDevice> tblDevices { get { return _tblDevices ?? (_tblDevices = CreateObjectSet<tblDevice>("tblDevices")); } }
        public ObjectSet<tblEvacuation> tblEvacuations { get { return _tblEvacuations ?? (_tblEvacuations = CreateObjectSet<tblEvacuation>("tblEvacuations")); } }
        public ObjectSet<tblEvacuationType> tblEvacuationTypes { get { return _tblEvacuationTypes ?? (_tblEvacuationTypes = CreateObjectSet<tblEvacuationType>("tblEvacuationTypes")); } }
        public ObjectSet<tblEvacuationUser> tblEvacuationUsers { get { return _tblEvacuationUsers ?? (_tblEvacuationUsers = CreateObjectSet<tblEvacuationUser>("tblEvacuationUsers")); } }
        /// <summary>
        /// Queries written against these properties are translated to store queries and run only
        /// when enumerated; the ObjectSet itself holds no rows.
        /// </summary>
        public ObjectSet<tblFingerPrint> tblFingerPrints { get { return _tblFingerPrints ?? (_tblFingerPrints = CreateObjectSet<tblFingerPrint>("tblFingerPrints")); } }
        public ObjectSet<tblFuelType> tblFuelTypes { get { return _tblFuelTypes ?? (_tblFuelTypes = CreateObjectSet<tblFuelType>("tblFuelTypes")); } }
        public ObjectSet<tblJourneyType> tblJourneyTypes { get { return _tblJourneyTypes ?? (_tblJourneyTypes = CreateObjectSet<tblJourneyType>("tblJourneyTypes")); } }
        public ObjectSet<tblLocationPPE> tblLocationPPEs { get { return _tblLocationPPEs ?? (_tblLocationPPEs = CreateObjectSet<tblLocationPPE>("tblLocationPPEs")); } }
        public ObjectSet<tblLocation> tblLocations { get { return _tblLocations ?? (_tblLocations = CreateObjectSet<tblLocation>("tblLocations")); } }
        public ObjectSet<tblPPE> tblPPEs { get { return _tblPPEs ?? (_tblPPEs = CreateObjectSet<tblPPE>("tblPPEs")); } }
        public ObjectSet<tblSupplier> tblSuppliers { get { return _tblSuppliers ?? (_tblSuppliers = CreateObjectSet<tblSupplier>("tblSuppliers")); } }
        public ObjectSet<tblUserLocation> tblUserLocations { get { return _tblUserLocations ?? (_tblUserLocations = CreateObjectSet<tblUserLocation>("tblUserLocations")); } }
        public ObjectSet<tblUserPPE> tblUserPPEs { get { return _tblUserPPEs ?? (_tblUserPPEs = CreateObjectSet<tblUserPPE>("tblUserPPEs")); } }
        public ObjectSet<tblUser> tblUsers { get { return _tblUsers ?? (_tblUsers = CreateObjectSet<tblUser>("tblUsers")); } }
        public ObjectSet<tblUserType> tblUserTypes { get { return _tblUserTypes ?? (_tblUserTypes = CreateObjectSet<tblUserType>("tblUserTypes")); } }
        public ObjectSet<tblVersion> tblVersions { get { return _tblVersions ?? (_tblVersions = CreateObjectSet<tblVersion>("tblVersions")); } }
        public ObjectSet<tblVisitType> tblVisitTypes { get { return _tblVisitTypes ?? (_tblVisitTypes = CreateObjectSet<tblVisitType>("tblVisitTypes")); } }
        public ObjectSet<tblTrade> tblTrades { get { return _tblTrades ?? (_tblTrades = CreateObjectSet<tblTrade>("tblTrades")); } }
        public ObjectSet<tblPC> tblPCs { get { return _tblPCs ?? (_tblPCs = CreateObjectSet<tblPC>("tblPCs")); } }
        /// <summary>
        /// Returns the set named "tblCSCS", the same unpluralized form as the field above, so any
        /// lookup by set name must use that spelling.
        /// </summary>
        public ObjectSet<tblCSCS> tblCSCS { get { return _tblCSCS ?? (_tblCSCS = CreateObjectSet<tblCSCS>("tblCSCS")); } }
        public ObjectSet<tblSupplierTrade> tblSupplierTrades { get { return _tblSupplierTrades ?? (_tblSupplierTrades = CreateObjectSet<tblSupplierTrade>("tblSupplierTrades")); } }
        public ObjectSet<tblReader> tblReaders { get { return _tblReaders ?? (_tblReaders = CreateObjectSet<tblReader>("tblReaders")); } }
        public ObjectSet<tblCSCSCardType> tblCSCSCardTypes { get { return _tblCSCSCardTypes ?? (_tblCSCSCardTypes = CreateObjectSet<tblCSCSCardType>("tblCSCSCardTypes")); } }
        public ObjectSet<tblOccupation> tblOccupations { get { return _tblOccupations ?? (_tblOccupations = CreateObjectSet<tblOccupation>("tblOccupations")); } }
        public ObjectSet<tblBREEAMTemplate> tblBREEAMTemplates { get { return _tblBREEAMTemplates ?? (_tblBREEAMTemplates = CreateObjectSet<tblBREEAMTemplate>("tblBREEAMTemplates")); } }
        /// <summary>
        /// Last of the lazily built sets; adding an entity type needs the same three pieces: a
        /// field, a property with its set name, and an AddTo method using that same name.
        /// </summary>
        public ObjectSet<tblTime> tblTimes { get { return _tblTimes ?? (_tblTimes = CreateObjectSet<tblTime>("tblTimes")); } }

        /// <summary>
        /// Passes the set name as a string rather than going through the tblBREEAMs property, so
        /// the name here and in CreateObjectSet must stay identical; the object is marked Added and
        /// is inserted only when SaveChanges runs.
        /// </summary>
        public void AddTotblBREEAMs(tblBREEAM tblBREEAM) { AddObject("tblBREEAMs", tblBREEAM); }
        public void AddTotblDeviceErrors(tblDeviceError tblDeviceError) { AddObject("tblDeviceErrors", tblDeviceError); }
        public void AddTotblDevices(tblDevice tblDevice) { AddObject("tblDevices", tblDevice); }
        public void AddTotblEvacuations(tblEvacuation tblEvacuation) { AddObject("tblEvacuations", tblEvacuation); }
        public void AddTotblEvacuationTypes(tblEvacuationType tblEvacuationType) { AddObject("tblEvacuationTypes", tblEvacuationType); }
        public void AddTotblEvacuationUsers(tblEvacuationUser tblEvacuationUser) { AddObject("tblEvacuationUsers", tblEvacuationUser); }
        public void AddTotblFingerPrints(tblFingerPrint tblFingerPrint) { AddObject("tblFingerPrints", tblFingerPrint); }
        public void AddTotblFuelTypes(tblFuelType tblFuelType) { AddObject("tblFuelTypes", tblFuelType); }
        public void AddTotblJourneyTypes(tblJourneyType tblJourneyType) { AddObject("tblJourneyTypes", tblJourneyType); }
        public void AddTotblLocationPPEs(tblLocationPPE tblLocationPPE) { AddObject("tblLocationPPEs", tblLocationPPE); }
        public void AddTotblLocations(tblLocation tblLocation) { AddObject("tblLocations", tblLocation); }
        public void AddTotblPPEs(tblPPE tblPPE) { AddObject("tblPPEs", tblPPE); }
        public void AddTotblSuppliers(tblSupplier tblSupplier) { AddObject("tblSuppliers", tblSupplier); }
        public void AddTotblUserLocations(tblUserLocation tblUserLocation) { AddObject("tblUserLocations", tblUserLocation); }
        public void AddTotblUserPPEs(tblUserPPE tblUserPPE) { AddObject("tblUserPPEs", tblUserPPE); }
        /// <summary>
        /// Follows the same path as the other AddTo methods: the tblUser is attached as Added, and
        /// its key and any store-generated values are filled in only after SaveChanges succeeds.
        /// </summary>
        public void AddTotblUsers(tblUser tblUser) { AddObject("tblUsers", tblUser); }
        public void AddTotblUserTypes(tblUserType tblUserType) { AddObject("tblUserTypes", tblUserType); }
        public void AddTotblVersions(tblVersion tblVersion) { AddObject("tblVersions", tblVersion); }
        public void AddTotblVisitTypes(tblVisitType tblVisitType) { AddObject("tblVisitTypes", tblVisitType); }
        public void AddTotblTrades(tblTrade tblTrade) { AddObject("tblTrades", tblTrade); }
        public void AddTotblPCs(tblPC tblPC) { AddObject("tblPCs", tblPC); }
        /// <summary>
        /// Uses the unpluralized set name "tblCSCS", matching the property; a pluralized name would
        /// not resolve.
        /// </summary>
        public void AddTotblCSCS(tblCSCS tblCSCS) { AddObject("tblCSCS", tblCSCS); }
        public void AddTotblSupplierTrades(tblSupplierTrade tblSupplierTrade) { AddObject("tblSupplierTrades", tblSupplierTrade); }
        public void AddTotblReaders(tblReader tblReader) { AddObject("tblReaders", tblReader); }
        public void AddTotblCSCSCardTypes(tblCSCSCardType tblCSCSCardType) { AddObject("tblCSCSCardTypes", tblCSCSCardType); }
        public void AddTotblOccupations(tblOccupation tblOccupation) { AddObject("tblOccupations", tblOccupation); }
        public void AddTotblBREEAMTemplates(tblBREEAMTemplate tblBREEAMTemplate) { AddObject("tblBREEAMTemplates", tblBREEAMTemplate); }
        /// <summary>
        /// Like every AddTo method here, it adds to the context and not directly to the database,
        /// so calling it without a later SaveChanges stores nothing.
        /// </summary>
        public void AddTotblTimes(tblTime tblTime) { AddObject("tblTimes", tblTime); }
    }
}
