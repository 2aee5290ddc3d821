/*
 * Stores the app's downloaded driver data in a local SQLite file, rebuilds the shared data objects
 * from it, and checks an offline login against the last stored credentials. Each save method drops
 * and recreates its table, then inserts one row per input object, so a save replaces what was
 * there before. Each load method first calls TableExists, then copies the Model rows back into
 * DriverDS objects and either returns them or appends them to collections on
 * PortableApp.App.ViewModel. Child rows (attachments, fuel card events, FAQ answers, service
 * suppliers) live in their own tables and are matched back to their parent by a shared id field.
 * One lock object serialises all work on the single connection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SQLite;
using LanlaRa.Android.Model;

namespace LanlaRa.Android
{
    /// <summary>
    /// Implements PortableApp.UserDB on one sqlite-net SQLiteConnection opened in the constructor.
    /// Every public instance method takes the lock before touching the connection. A save's drop,
    /// create and inserts therefore run in one hold, so no other call through this object sees a
    /// half-written table.
    /// </summary>
    public class databaseAndroid : PortableApp.UserDB
    {
        /// <summary>
        /// The only lock in the class, shared by every instance method that uses db. The methods
        /// never call each other, so no method holds it twice.
        /// </summary>
        object locker = new object();
        /// <summary>
        /// Opened once in the constructor and kept for the object's lifetime. It stays null if
        /// opening failed.
        /// </summary>
        SQLiteConnection db;
        /// <summary>
        /// Full path of the database file. It is set in the constructor and read only there.
        /// </summary>
        string dbPath = "";

        /// <summary>
        /// Builds the file path and opens the connection. If the open throws, the exception is only
        /// printed and db stays null, so each later method that uses db throws a
        /// NullReferenceException instead.
        /// </summary>
        public databaseAndroid()
        {
            string folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            // The file name is fixed, so every instance of this class opens the same database
            // file.
            dbPath = System.IO.Path.Combine(folder, "lanveno.db3");
            try
            {
                db = new SQLiteConnection(dbPath);
            }
            catch (Exception x)
            {
                // The whole exception is printed, not just its message as in the save methods.
                // Construction still completes.
                Console.WriteLine(x);
            }
        }

        /// <summary>
        /// Reports whether sqlite_master lists a table with exactly this name. The load and login
        /// methods call it so that a table never saved gives an empty, null or false result instead
        /// of a query on a missing table. The name is passed as a bound parameter, not spliced into
        /// the SQL. A count of 0 gives false, 1 gives true, and anything higher throws. The method
        /// is static and takes no lock; the callers here already hold it.
        /// </summary>
        public static bool TableExists(string tableName, SQLiteConnection connection)
        {
            // The mapping only gives Query a row type to build. Nothing from the rows is read
            // except how many there are.
            TableMapping mapping = new TableMapping(typeof(System.Data.SqlDbType));
            // On text, '=' compares byte for byte by default, so each name passed in by a caller
            // must match the stored table name exactly, case included.
            int count = connection.Query(mapping, "SELECT * FROM sqlite_master WHERE type = 'table' AND name = ?", tableName).Count;
            if (count == 0)
            {
                return false;
            }
            else if (count == 1)
            {
                return true;
            }
            else
            {
                // No caller catches this, so it would propagate out of whichever load or login
                // method asked.
                throw new Exception("More than one table by the name of " + tableName + " exists in the database.");
            }
        }

        // Save the Allowance and Contribution data to SQLite database
        public void saveAAC(List<DriverDS.AllowancesAndContributions> aacs)
        {
            // Dropping first makes the save a full replacement. An empty list leaves an empty
            // table, and loadAAC then returns an empty list.
            lock (locker)
            {
                db.DropTable<Model.AllowancesAndContributions>();
                db.CreateTable<Model.AllowancesAndContributions>();

                // Each input item is copied field by field into a new Model row.
                foreach (var item_aac in aacs)
                {
                    Model.AllowancesAndContributions allowancesAndContributions = new Model.AllowancesAndContributions();
                    allowancesAndContributions.AllowanceType = item_aac.AllowanceType;
                    allowancesAndContributions.BudgetAmount = item_aac.BudgetAmount;
                    allowancesAndContributions.ContributionType = item_aac.ContributionType;
                    allowancesAndContributions.EndDate = item_aac.EndDate;
                    allowancesAndContributions.StartDate = item_aac.StartDate;

                    // A failing insert is printed and the loop moves on, so one bad item costs
                    // only its own row.
                    try
                    {
                        db.Insert(allowancesAndContributions);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
            }
        }

        // Load the Allowance and Contribution data from the SQLite database
        public List<DriverDS.AllowancesAndContributions> loadAAC()
        {
            // The result list is created before the table check, so a missing table returns this
            // empty list rather than null.
            lock (locker)
            {
                List<DriverDS.AllowancesAndContributions> aacs = new List<DriverDS.AllowancesAndContributions>();

                if (TableExists("AllowancesAndContributions", db))
                {
                    // Rows come back in whatever order SQLite gives for a plain table scan; no
                    // sort is applied.
                    foreach (var dbAAC in db.Table<Model.AllowancesAndContributions>())
                    {
                        DriverDS.AllowancesAndContributions allowancesAndContributions = new DriverDS.AllowancesAndContributions();
                        allowancesAndContributions.AllowanceType = dbAAC.AllowanceType;
                        allowancesAndContributions.BudgetAmount = dbAAC.BudgetAmount;
                        allowancesAndContributions.ContributionType = dbAAC.ContributionType;
                        allowancesAndContributions.EndDate = dbAAC.EndDate;
                        allowancesAndContributions.StartDate = dbAAC.StartDate;

                        aacs.Add(allowancesAndContributions);
                    }
                }

                // Returned from inside the lock; the list is a new object each call, so callers
                // may change it freely.
                return aacs;
            }
        }

        // Load the Contract Services data from the SQLite database
        public List<DriverDS.ContractServices> loadContractServices()
        {
            // Same pattern as loadAAC: a new list each call, empty when ContractServices has never
            // been saved.
            lock (locker)
            {
                List<DriverDS.ContractServices> contractSexrviceses = new List<DriverDS.ContractServices>();

                if (TableExists("ContractServices", db))
                {
                    foreach (var dbContractService in db.Table<Model.ContractServices>())
                    {
                        DriverDS.ContractServices contractServices = new DriverDS.ContractServices();
                        contractServices.ContractEndDate = dbContractService.ContractEndDate;
                        contractServices.ContractStartDate = dbContractService.ContractStartDate;
                        contractServices.ServiceDescription = dbContractService.ServiceDescription;
                        contractServices.StartDate = dbContractService.StartDate;
                        contractServices.SupplierName = dbContractService.SupplierName;

                        contractSexrviceses.Add(contractServices);
                    }
                }

                return contractSexrviceses;
            }
        }

        // Save the Contract Services to SQLite database
        public void saveContractServices(List<DriverDS.ContractServices> contractservices)
        {
            lock (locker)
            {
                // The old rows are dropped with the table, so rows from an earlier save never mix
                // with this one.
                db.DropTable<Model.ContractServices>();
                db.CreateTable<Model.ContractServices>();

                foreach (var cs in contractservices)
                {
                    Model.ContractServices contractServices = new Model.ContractServices();
                    contractServices.ContractEndDate = cs.ContractEndDate;
                    contractServices.ContractStartDate = cs.ContractStartDate;
                    contractServices.ServiceDescription = cs.ServiceDescription;
                    contractServices.StartDate = cs.StartDate;
                    contractServices.SupplierName = cs.SupplierName;

                    // Insert failures are printed and skipped, as in saveAAC.
                    try
                    {
                        db.Insert(contractServices);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
            }
        }

        // Load Documents from SQLite database
        public void loadDocuments()
        {
            // Results are not returned. Each row is appended to
            // PortableApp.App.ViewModel.DownloadableDocuments.DownloadableDocuments, which is not
            // cleared here, so a second call adds every document again. A caller that reloads must
            // empty it first.
            lock (locker)
            {
                // A missing table leaves the view-model collection exactly as it was.
                if (TableExists("Document", db))
                {
                    foreach (Model.Document x in db.Table<Model.Document>())
                    {
                        DriverDS.Document doc = new DriverDS.Document();
                        doc.Category = x.Category;
                        doc.CategoryId = x.CategoryId;
                        doc.DocumentName = x.DocumentName;
                        doc.DownloadDocumentId = x.DownloadDocumentId;
                        doc.Explanation = x.Explanation;
                        doc.LastUpdated = x.LastUpdated;
                        doc.StyleClass = x.StyleClass;
                        // The view-model collection is touched while the database lock is held, on
                        // the calling thread.
                        PortableApp.App.ViewModel.DownloadableDocuments.DownloadableDocuments.Add(doc);
                    }
                }
            }
        }

        // Save Documents to SQLite database
        public void saveDocuments(List<DriverDS.Document> documents)
        {
            lock (locker)
            {
                // Rebuilding the Document table means loadDocuments later sees only this call's
                // list.
                db.DropTable<Model.Document>();
                db.CreateTable<Model.Document>();

                foreach (DriverDS.Document x in documents)
                {
                    Model.Document doc = new Model.Document();
                    doc.Category = x.Category;
                    doc.CategoryId = x.CategoryId;
                    doc.DocumentName = x.DocumentName;
                    doc.DownloadDocumentId = x.DownloadDocumentId;
                    doc.Explanation = x.Explanation;
                    doc.LastUpdated = x.LastUpdated;
                    doc.StyleClass = x.StyleClass;

                    try
                    {
                        db.Insert(doc);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
            }
        }

        // Load Tickets from SQLite database
        public List<DriverDS.Ticket> loadTickets()
        {
            // Unlike the other list loaders, this returns null rather than an empty list when the
            // Ticket table has never been created, so callers must check for null.
            lock (locker)
            {
                List<DriverDS.Ticket> tickets = new List<DriverDS.Ticket>();

                if (TableExists("Ticket", db))
                {
                    // For every ticket the whole AttachmentInfo table is scanned, so the work
                    // grows with tickets times attachments. For example, 20 tickets and 50
                    // attachment rows give 1,000 TicketId comparisons.
                    foreach (Model.Ticket x in db.Table<Model.Ticket>())
                    {
                        DriverDS.Ticket ticket = new DriverDS.Ticket();
                        ticket.Body = x.Body;
                        ticket.CC = x.CC;
                        ticket.CommId = x.CommId;
                        ticket.Compliment = x.Compliment;
                        ticket.CultureCode = x.CultureCode;
                        ticket.From = x.From;
                        ticket.LastUpdated = x.LastUpdated;
                        ticket.ParentTicketId = x.ParentTicketId;
                        ticket.PurposeId = x.PurposeId;
                        ticket.Status = x.Status;
                        ticket.StatusId = x.StatusId;
                        ticket.SubjectTitle = x.SubjectTitle;
                        ticket.TicketId = x.TicketId;
                        ticket.To = x.To;

                        List<DriverDS.AttachmentInfo> attachments = new List<DriverDS.AttachmentInfo>();

                        if (TableExists("Ticket", db))
                        {
                            // AttachmentInfo rows are stored as DriverDS.AttachmentInfo objects
                            // with no Model copy, so the objects read here go straight into the
                            // ticket. An attachment whose TicketId matches no stored ticket is
                            // never loaded.
                            foreach (DriverDS.AttachmentInfo ai in db.Table<DriverDS.AttachmentInfo>())
                            {
                                if (ai.TicketId == x.TicketId)
                                {
                                    attachments.Add(ai);
                                }
                            }
                        }

                        // A ticket with no matching attachment rows gets an empty list, not null.
                        ticket.Attachments = attachments;

                        tickets.Add(ticket);
                    }
                    // An existing but empty Ticket table returns an empty list here, unlike the
                    // null for a missing table.
                    return tickets;
                }
                return null;
            }
        }

        // Save Tickets to SQLite database
        public void saveTickets(List<DriverDS.Ticket> tickets)
        {
            // Both tables are rebuilt together. Attachments link to tickets only through TicketId,
            // so leftover attachment rows would otherwise attach to a new ticket with the same id.
            lock (locker)
            {
                db.DropTable<Model.Ticket>();
                db.CreateTable<Model.Ticket>();

                db.DropTable<DriverDS.AttachmentInfo>();
                db.CreateTable<DriverDS.AttachmentInfo>();

                foreach (DriverDS.Ticket x in tickets)
                {
                    Model.Ticket ticket = new Model.Ticket();
                    ticket.Body = x.Body;
                    ticket.CC = x.CC;
                    ticket.CommId = x.CommId;
                    ticket.Compliment = x.Compliment;
                    ticket.CultureCode = x.CultureCode;
                    ticket.From = x.From;
                    ticket.LastUpdated = x.LastUpdated;
                    ticket.ParentTicketId = x.ParentTicketId;
                    ticket.PurposeId = x.PurposeId;
                    ticket.Status = x.Status;
                    ticket.StatusId = x.StatusId;
                    ticket.SubjectTitle = x.SubjectTitle;
                    ticket.TicketId = x.TicketId;
                    ticket.To = x.To;

                    // Attachments are inserted before their ticket, each in its own try. A failed
                    // attachment does not stop the ticket, and a failed ticket insert leaves its
                    // attachments stored. x.Attachments must be non-null: foreach over null throws
                    // out of the method after both tables have already been emptied.
                    foreach (DriverDS.AttachmentInfo ai in x.Attachments)
                    {
                        try
                        {
                            // The caller's own AttachmentInfo objects are inserted, not copies.
                            db.Insert(ai);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.Message);
                        }
                    }

                    try
                    {
                        db.Insert(ticket);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
            }
        }

        // Load the Driver Information from SQLite database
        public DriverDS.DriverInfo loadDriverInfo()
        {
            // Returns null when no DriverInfo table exists. Only the first row is used, matching
            // saveDriverInfo, which writes one. If the table exists but is empty, ElementAt(0)
            // throws ArgumentOutOfRangeException out of the method.
            lock (locker)
            {
                if (TableExists("DriverInfo", db))
                {
                    // ElementAt runs the table query and stops at the first row.
                    Model.DriverInfo driver = db.Table<Model.DriverInfo>().ElementAt(0);
                    DriverDS.DriverInfo driverinfo = new DriverDS.DriverInfo();
                    driverinfo.AdvancedDriverFlag = driver.AdvancedDriverFlag;
                    driverinfo.CostCenterName = driver.CostCenterName;
                    driverinfo.Department = driver.Department;
                    driverinfo.DriversLicenseNumber = driver.DriversLicenseNumber;
                    driverinfo.EmployeeAddressLine1 = driver.EmployeeAddressLine1;
                    driverinfo.EmployeeAddressLine2 = driver.EmployeeAddressLine2;
                    driverinfo.EmployeeBuildingNumber = driver.EmployeeBuildingNumber;
                    driverinfo.EmployeeCity = driver.EmployeeCity;
                    driverinfo.EmployeecountryName = driver.EmployeecountryName;
                    driverinfo.EmployeeEmail = driver.EmployeeEmail;
                    driverinfo.EmployeeLevel = driver.EmployeeLevel;
                    driverinfo.EmployeeMobilePhone = driver.EmployeeMobilePhone;
                    driverinfo.EmployeeOfficePhone = driver.EmployeeOfficePhone;
                    driverinfo.EmployeeStateProvince = driver.EmployeeStateProvince;
                    driverinfo.EmployeeZipCode = driver.EmployeeZipCode;
                    driverinfo.FulltimeParttimePercentage = driver.FulltimeParttimePercentage;
                    driverinfo.Gender = driver.Gender;
                    driverinfo.Manager1Heading = driver.Manager1Heading;
                    driverinfo.Manager2Heading = driver.Manager2Heading;
                    driverinfo.Mgr1email = driver.Mgr1email;
                    driverinfo.Mgr2email = driver.Mgr2email;
                    driverinfo.MilesToWork = driver.MilesToWork;
                    driverinfo.MilesToWorkMeasurment = driver.MilesToWorkMeasurment;
                    driverinfo.NationalInsuranceNumber = driver.NationalInsuranceNumber;
                    driverinfo.PrivateUse = driver.PrivateUse;
                    driverinfo.SecondaryEmployeeNumber = driver.SecondaryEmployeeNumber;
                    driverinfo.StaffNumber = driver.StaffNumber;
                    driverinfo.StartEntitlement = driver.StartEntitlement;
                    driverinfo.WorkAddressLine1 = driver.WorkAddressLine1;
                    driverinfo.WorkAddressLine2 = driver.WorkAddressLine2;
                    driverinfo.WorkCity = driver.WorkCity;
                    driverinfo.WorkcountryName = driver.WorkcountryName;
                    driverinfo.WorkLocationName = driver.WorkLocationName;
                    driverinfo.WorkNumber = driver.WorkNumber;
                    driverinfo.WorkStateProvince = driver.WorkStateProvince;
                    driverinfo.WorkZipCode = driver.WorkZipCode;
                    return driverinfo;
                }

                return null;
            }
        }

        // Save the Driver Information to SQLite database
        public void saveDriverInfo(DriverDS.DriverInfo driver)
        {
            // Keeps a single row: the table is rebuilt and one record inserted. A null driver
            // throws at the first field read, after the old row has already been dropped.
            lock (locker)
            {
                db.DropTable<Model.DriverInfo>();
                db.CreateTable<Model.DriverInfo>();

                Model.DriverInfo driverinfo = new Model.DriverInfo();
                driverinfo.AdvancedDriverFlag = driver.AdvancedDriverFlag;
                driverinfo.CostCenterName = driver.CostCenterName;
                driverinfo.Department = driver.Department;
                driverinfo.DriversLicenseNumber = driver.DriversLicenseNumber;
                driverinfo.EmployeeAddressLine1 = driver.EmployeeAddressLine1;
                driverinfo.EmployeeAddressLine2 = driver.EmployeeAddressLine2;
                driverinfo.EmployeeBuildingNumber = driver.EmployeeBuildingNumber;
                driverinfo.EmployeeCity = driver.EmployeeCity;
                driverinfo.EmployeecountryName = driver.EmployeecountryName;
                driverinfo.EmployeeEmail = driver.EmployeeEmail;
                driverinfo.EmployeeLevel = driver.EmployeeLevel;
                driverinfo.EmployeeMobilePhone = driver.EmployeeMobilePhone;
                driverinfo.EmployeeOfficePhone = driver.EmployeeOfficePhone;
                driverinfo.EmployeeStateProvince = driver.EmployeeStateProvince;
                driverinfo.EmployeeZipCode = driver.EmployeeZipCode;
                driverinfo.FulltimeParttimePercentage = driver.FulltimeParttimePercentage;
                driverinfo.Gender = driver.Gender;
                driverinfo.Manager1Heading = driver.Manager1Heading;
                driverinfo.Manager2Heading = driver.Manager2Heading;
                driverinfo.Mgr1email = driver.Mgr1email;
                driverinfo.Mgr2email = driver.Mgr2email;
                driverinfo.MilesToWork = driver.MilesToWork;
                driverinfo.MilesToWorkMeasurment = driver.MilesToWorkMeasurment;
                driverinfo.NationalInsuranceNumber = driver.NationalInsuranceNumber;
                driverinfo.PrivateUse = driver.PrivateUse;
                driverinfo.SecondaryEmployeeNumber = driver.SecondaryEmployeeNumber;
                driverinfo.StaffNumber = driver.StaffNumber;
                driverinfo.StartEntitlement = driver.StartEntitlement;
                driverinfo.WorkAddressLine1 = driver.WorkAddressLine1;
                driverinfo.WorkAddressLine2 = driver.WorkAddressLine2;
                driverinfo.WorkCity = driver.WorkCity;
                driverinfo.WorkcountryName = driver.WorkcountryName;
                driverinfo.WorkLocationName = driver.WorkLocationName;
                driverinfo.WorkNumber = driver.WorkNumber;
                driverinfo.WorkStateProvince = driver.WorkStateProvince;
                driverinfo.WorkZipCode = driver.WorkZipCode;

                // If this insert fails, the message is printed and the table stays empty, so
                // loadDriverInfo then throws from ElementAt(0) instead of returning null.
                try
                {
                    db.Insert(driverinfo);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }


        // Save the FAQ Question information to SQLite database
        public void saveFAQQuestions(List<DriverDS.FAQQuestion> faqQuestions)
        {
            // Questions and answers go to two tables, both rebuilt. Each answer row carries the
            // FaqId that loadFAQQuestions uses to reattach it. The unqualified FAQQuestion and
            // FAQAnswer are the stored row types, separate from the DriverDS types passed in.
            lock (locker)
            {
                db.DropTable<FAQQuestion>();
                db.CreateTable<FAQQuestion>();
                db.DropTable<FAQAnswer>();
                db.CreateTable<FAQAnswer>();


                foreach (DriverDS.FAQQuestion q in faqQuestions)
                {
                    FAQQuestion faqquestion = new FAQQuestion();
                    faqquestion.Category = q.Category;
                    faqquestion.CategoryId = q.CategoryId;
                    faqquestion.ContentId = q.ContentId;
                    faqquestion.Culture = q.Culture;
                    faqquestion.FaqId = q.FaqId;
                    faqquestion.FaqTypeDescription = q.FaqTypeDescription;
                    faqquestion.Title = q.Title;
                    faqquestion.Type = q.Type;

                    FAQAnswer faqanswer = new FAQAnswer();
                    // q.Answer is read outside any try. A question with a null Answer throws out
                    // of the method, and the questions after it are not saved.
                    faqanswer.Answer = q.Answer.Answer;
                    faqanswer.Category = q.Answer.Category;
                    faqanswer.FaqId = q.Answer.FaqId;
                    faqanswer.Question = q.Answer.Question;

                    // Both inserts share one try. If the question insert fails, its answer is
                    // skipped too; if only the answer fails, the question is kept without one.
                    try
                    {
                        db.Insert(faqquestion);
                        db.Insert(faqanswer);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
            }
        }

        // Load the FAQ Question information from SQLite database
        public void loadFAQQuestions()
        {
            // Appends to PortableApp.App.ViewModel.FAQ.FAQQuestions without clearing it and
            // returns nothing. A missing FAQQuestion table adds nothing.
            lock (locker)
            {
                if (TableExists("FAQQuestion", db))
                {
                    foreach (FAQQuestion q in db.Table<FAQQuestion>())
                    {
                        DriverDS.FAQQuestion faqquestion = new DriverDS.FAQQuestion();
                        faqquestion.Category = q.Category;
                        faqquestion.CategoryId = q.CategoryId;
                        faqquestion.ContentId = q.ContentId;
                        faqquestion.Culture = q.Culture;
                        faqquestion.FaqId = q.FaqId;
                        faqquestion.FaqTypeDescription = q.FaqTypeDescription;
                        faqquestion.Title = q.Title;
                        faqquestion.Type = q.Type;

                        // Every question gets an answer object even when no row matches; its
                        // fields then keep their defaults.
                        DriverDS.FAQAnswer faqanswer = new DriverDS.FAQAnswer();

                        if (TableExists("FAQAnswer", db))
                        {
                            // The answer table is scanned in full for each question. When several
                            // rows share a FaqId, each match overwrites the fields, so the last
                            // row read wins.
                            foreach (FAQAnswer qa in db.Table<FAQAnswer>())
                            {
                                if (qa.FaqId == q.FaqId)
                                {
                                    faqanswer.Answer = qa.Answer;
                                    faqanswer.Category = qa.Category;
                                    faqanswer.FaqId = qa.FaqId;
                                    faqanswer.Question = qa.Question;
                                }
                            }
                        }
                        faqquestion.Answer = faqanswer;
                        // The question is added only after its answer is attached, so the
                        // collection never holds a question without an Answer object.
                        PortableApp.App.ViewModel.FAQ.FAQQuestions.Add(faqquestion);
                    }
                }
            }
        }



        // Save the Fuel Card information to SQLite database
        public void saveFuelCards(List<DriverDS.Fuelcard> fuelCards)
        {
            // Cards and their events go to two rebuilt tables. Each event carries Cardid, which
            // loadFuelCards compares with each card's CardId. fc.Events must be non-null, or the
            // foreach throws after the tables have been emptied.
            lock (locker)
            {
                db.DropTable<Fuelcard>();
                db.CreateTable<Fuelcard>();
                db.DropTable<FuelCardEvent>();
                db.CreateTable<FuelCardEvent>();

                foreach (DriverDS.Fuelcard fc in fuelCards)
                {
                    Fuelcard fuelcard = new Fuelcard();
                    fuelcard.AreaCoverage = fc.AreaCoverage;
                    fuelcard.BciStatus = fc.BciStatus;
                    fuelcard.CardId = fc.CardId;
                    fuelcard.CardStatus = fc.CardStatus;
                    fuelcard.FliCardNumber = fc.FliCardNumber;
                    fuelcard.IsBulkCardRequestAllowed = fc.IsBulkCardRequestAllowed;
                    fuelcard.Issuer = fc.Issuer;
                    fuelcard.LostOrStolenPhone = fc.LostOrStolenPhone;
                    fuelcard.ProductCoverage = fc.ProductCoverage;
                    fuelcard.StatusDescription = fc.StatusDescription;
                    fuelcard.SupplierId = fc.SupplierId;
                    fuelcard.ValidSince = fc.ValidSince;
                    fuelcard.ValidUntil = fc.ValidUntil;

                    // Events are inserted before their card, each in its own try, so one failed
                    // event blocks neither the card nor its other events.
                    foreach (DriverDS.FuelCardEvent fce in fc.Events)
                    {
                        FuelCardEvent fuelCardEvent = new FuelCardEvent();
                        fuelCardEvent.Cardid = fce.Cardid;
                        fuelCardEvent.CardNumber = fce.CardNumber;
                        fuelCardEvent.CostValue = fce.CostValue;
                        fuelCardEvent.Location = fce.Location;
                        fuelCardEvent.Odometer = fce.Odometer;
                        fuelCardEvent.Product = fce.Product;
                        fuelCardEvent.Quantity = fce.Quantity;
                        fuelCardEvent.SupplierName = fce.SupplierName;
                        fuelCardEvent.TankingDateTime = fce.TankingDateTime;

                        try
                        {
                            db.Insert(fuelCardEvent);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.Message);
                        }
                    }

                    try
                    {
                        // A failed card insert leaves its events stored, but loadFuelCards never
                        // reaches them because it walks cards first.
                        db.Insert(fuelcard);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
            }
        }

        // Load the Fuel Card information from SQLite database
        public void loadFuelCards()
        {
            lock (locker)
            {
                // Appends each card to PortableApp.App.ViewModel.FuelCards.Fuelcards, which is not
                // cleared first. Nothing is added when the Fuelcard table is missing.
                if (TableExists("Fuelcard", db))
                {

                    foreach (Fuelcard fc in db.Table<Fuelcard>())
                    {
                        DriverDS.Fuelcard fuelcard = new DriverDS.Fuelcard();
                        fuelcard.AreaCoverage = fc.AreaCoverage;
                        fuelcard.BciStatus = fc.BciStatus;
                        fuelcard.CardId = fc.CardId;
                        fuelcard.CardStatus = fc.CardStatus;
                        fuelcard.FliCardNumber = fc.FliCardNumber;
                        fuelcard.IsBulkCardRequestAllowed = fc.IsBulkCardRequestAllowed;
                        fuelcard.Issuer = fc.Issuer;
                        fuelcard.LostOrStolenPhone = fc.LostOrStolenPhone;
                        fuelcard.ProductCoverage = fc.ProductCoverage;
                        fuelcard.StatusDescription = fc.StatusDescription;
                        fuelcard.SupplierId = fc.SupplierId;
                        fuelcard.ValidSince = fc.ValidSince;
                        fuelcard.ValidUntil = fc.ValidUntil;

                        List<DriverDS.FuelCardEvent> fuelCardEvents = new List<DriverDS.FuelCardEvent>();

                        if (TableExists("FuelCardEvent", db))
                        {
                            foreach (FuelCardEvent fce in db.Table<FuelCardEvent>())
                            {
                                // The event's Cardid is compared with the card's CardId, and the
                                // whole event table is rescanned for each card. Events whose
                                // Cardid matches no stored card are never loaded.
                                if (fce.Cardid == fc.CardId)
                                {
                                    DriverDS.FuelCardEvent fuelCardEvent = new DriverDS.FuelCardEvent();
                                    fuelCardEvent.Cardid = fce.Cardid;
                                    fuelCardEvent.CardNumber = fce.CardNumber;
                                    fuelCardEvent.CostValue = fce.CostValue;
                                    fuelCardEvent.Location = fce.Location;
                                    fuelCardEvent.Odometer = fce.Odometer;
                                    fuelCardEvent.Product = fce.Product;
                                    fuelCardEvent.Quantity = fce.Quantity;
                                    fuelCardEvent.SupplierName = fce.SupplierName;
                                    fuelCardEvent.TankingDateTime = fce.TankingDateTime;

                                    fuelCardEvents.Add(fuelCardEvent);
                                }
                            }
                        }

                        // A card with no matching events gets an empty list, not null.
                        fuelcard.Events = fuelCardEvents;
                        PortableApp.App.ViewModel.FuelCards.Fuelcards.Add(fuelcard);
                    }
                }
            }
        }

        // Save the Hidden Fields to SQLite database
        public void saveHiddenFields(List<DriverDS.HiddenField> hiddenFields)
        {
            // Rebuilt on every save. An empty list leaves an empty table, and loadHiddenFields
            // then adds nothing.
            lock (locker)
            {
                db.DropTable<HiddenField>();
                db.CreateTable<HiddenField>();

                foreach (DriverDS.HiddenField hf in hiddenFields)
                {
                    HiddenField hiddenfield = new HiddenField();
                    hiddenfield.comments = hf.comments;
                    hiddenfield.FeatureDescription = hf.FeatureDescription;
                    hiddenfield.FeatureName = hf.FeatureName;
                    hiddenfield.Hidden = hf.Hidden;
                    hiddenfield.module = hf.module;
                    hiddenfield.PageNameDescription = hf.PageNameDescription;

                    try
                    {
                        db.Insert(hiddenfield);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
            }
        }

        // Load the Hidden Fields from SQLite database
        public void loadHiddenFields()
        {
            // Fills PortableApp.App.ViewModel.HiddenFields.HiddenFields instead of returning a
            // list, appending to whatever it already holds.
            lock (locker)
            {
                if (TableExists("HiddenField", db))
                {
                    foreach (HiddenField hf in db.Table<HiddenField>())
                    {
                        DriverDS.HiddenField hiddenfield = new DriverDS.HiddenField();
                        hiddenfield.comments = hf.comments;
                        hiddenfield.FeatureDescription = hf.FeatureDescription;
                        hiddenfield.FeatureName = hf.FeatureName;
                        hiddenfield.Hidden = hf.Hidden;
                        hiddenfield.module = hf.module;
                        hiddenfield.PageNameDescription = hf.PageNameDescription;

                        PortableApp.App.ViewModel.HiddenFields.HiddenFields.Add(hiddenfield);
                    }
                }
            }
        }

        // Save Mileage Data to SQLite database
        public void saveMileageData(List<DriverDS.MileageData> mileages)
        {
            // The table is replaced as a whole. Each reading becomes one row with no link to a
            // vehicle or card.
            lock (locker)
            {
                db.DropTable<MileageData>();
                db.CreateTable<MileageData>();

                foreach (DriverDS.MileageData x in mileages)
                {
                    MileageData mileage = new MileageData();
                    mileage.Accepted = x.Accepted;
                    mileage.MileageUnit = x.MileageUnit;
                    mileage.MileageValue = x.MileageValue;
                    mileage.RegistrationDate = x.RegistrationDate;

                    try
                    {
                        db.Insert(mileage);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
            }
        }

        // Load Mileage Data from SQLite database
        public List<DriverDS.MileageData> loadMileageData()
        {
            // Returns an empty list, never null, when MileageData has not been saved.
            lock (locker)
            {
                List<DriverDS.MileageData> mileages = new List<DriverDS.MileageData>();

                if (TableExists("MileageData", db))
                {
                    foreach (MileageData x in db.Table<MileageData>())
                    {
                        DriverDS.MileageData mileage = new DriverDS.MileageData();
                        mileage.Accepted = x.Accepted;
                        mileage.MileageUnit = x.MileageUnit;
                        mileage.MileageValue = x.MileageValue;
                        mileage.RegistrationDate = x.RegistrationDate;
                        mileages.Add(mileage);
                    }
                }

                return mileages;
            }
        }

        // Save the Wallet Card Service information to SQLite database
        public void saveWalletCardService(List<DriverDS.WalletCardService> walletcards)
        {
            // Services and their suppliers are stored in two rebuilt tables, linked only through
            // ServiceTypeID.
            lock (locker)
            {
                db.DropTable<WalletCardService>();
                db.CreateTable<WalletCardService>();
                db.DropTable<ServiceSupplier>();
                db.CreateTable<ServiceSupplier>();

                foreach (DriverDS.WalletCardService wc in walletcards)
                {
                    WalletCardService walletcard = new WalletCardService();
                    walletcard.FAQCategoryDescription = wc.FAQCategoryDescription;
                    walletcard.FAQCategoryID = wc.FAQCategoryID;
                    // IsExpanded is stored as false whatever the input holds.
                    // loadWalletCardService does not copy it back, so loaded objects keep the
                    // DriverDS default.
                    walletcard.IsExpanded = false;
                    walletcard.ServiceDescription = wc.ServiceDescription;
                    walletcard.ServiceTypeCode = wc.ServiceTypeCode;
                    walletcard.ServiceTypeID = wc.ServiceTypeID;

                    // wc.ServiceSuppliers must be non-null. Each supplier insert has its own try,
                    // and suppliers go in before their service.
                    foreach (DriverDS.ServiceSupplier sp in wc.ServiceSuppliers)
                    {
                        ServiceSupplier serviceSupplier = new ServiceSupplier();
                        serviceSupplier.AbroadPhoneNumber = sp.AbroadPhoneNumber;
                        serviceSupplier.AfterHourPhoneNumber = sp.AfterHourPhoneNumber;
                        serviceSupplier.EMail = sp.EMail;
                        serviceSupplier.PhoneNumber = sp.PhoneNumber;
                        serviceSupplier.ServiceTypeID = sp.ServiceTypeID;
                        serviceSupplier.SupplierContactName = sp.SupplierContactName;
                        serviceSupplier.SupplierName = sp.SupplierName;
                        serviceSupplier.SupplierReferenceInfo = sp.SupplierReferenceInfo;
                        serviceSupplier.SupplierURL = sp.SupplierURL;

                        try
                        {
                            db.Insert(serviceSupplier);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.Message);
                        }
                    }

                    try
                    {
                        // A failed service insert leaves its suppliers in the table. Because
                        // loading starts from services, those suppliers are not read back.
                        db.Insert(walletcard);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
            }
        }

        // Load the Wallet Card Service information from SQLite database
        public List<DriverDS.WalletCardService> loadWalletCardService()
        {
            // Returns a new list, empty when the WalletCardService table is missing.
            lock (locker)
            {
                List<DriverDS.WalletCardService> walletCards = new List<DriverDS.WalletCardService>();

                if (TableExists("WalletCardService", db))
                {
                    foreach (WalletCardService wc in db.Table<WalletCardService>())
                    {
                        DriverDS.WalletCardService walletCard = new DriverDS.WalletCardService();
                        walletCard.FAQCategoryDescription = wc.FAQCategoryDescription;
                        walletCard.FAQCategoryID = wc.FAQCategoryID;
                        walletCard.ServiceDescription = wc.ServiceDescription;
                        walletCard.ServiceTypeCode = wc.ServiceTypeCode;
                        walletCard.ServiceTypeID = wc.ServiceTypeID;

                        List<DriverDS.ServiceSupplier> serviceSuppliers = new List<DriverDS.ServiceSupplier>();
                        if (TableExists("ServiceSupplier", db))
                        {
                            foreach (ServiceSupplier ss in db.Table<ServiceSupplier>())
                            {
                                // Suppliers are matched by ServiceTypeID alone. If two stored
                                // services share a ServiceTypeID, each receives the suppliers of
                                // both.
                                if (ss.ServiceTypeID == wc.ServiceTypeID)
                                {
                                    DriverDS.ServiceSupplier serviceSupplier = new DriverDS.ServiceSupplier();
                                    serviceSupplier.AbroadPhoneNumber = ss.AbroadPhoneNumber;
                                    serviceSupplier.AfterHourPhoneNumber = ss.AfterHourPhoneNumber;
                                    serviceSupplier.EMail = ss.EMail;
                                    serviceSupplier.PhoneNumber = ss.PhoneNumber;
                                    serviceSupplier.ServiceTypeID = ss.ServiceTypeID;
                                    serviceSupplier.SupplierContactName = ss.SupplierContactName;
                                    serviceSupplier.SupplierName = ss.SupplierName;
                                    serviceSupplier.SupplierReferenceInfo = ss.SupplierReferenceInfo;
                                    serviceSupplier.SupplierURL = ss.SupplierURL;

                                    serviceSuppliers.Add(serviceSupplier);
                                }
                            }
                        }
                        // A service with no matching suppliers gets an empty list, not null.
                        walletCard.ServiceSuppliers = serviceSuppliers;



                        walletCards.Add(walletCard);
                    }
                }
                return walletCards;
            }
        }

        // Save the vehicle info to SQLite database
        public void saveVehicleInfo(List<DriverDS.VehicleInfo> vehicleInfos)
        {
            // One row per vehicle, with no child tables. The whole set is replaced on each save.
            lock (locker)
            {
                db.DropTable<VehicleInfo>();
                db.CreateTable<VehicleInfo>();

                foreach (DriverDS.VehicleInfo vehicle in vehicleInfos)
                {
                    VehicleInfo veh = new VehicleInfo();
                    veh.AnnualMileage = vehicle.AnnualMileage;
                    veh.CarLevel = vehicle.CarLevel;
                    veh.CarRegistrationDate = vehicle.CarRegistrationDate;
                    veh.CarStatus = vehicle.CarStatus;
                    veh.CO2Emission = vehicle.CO2Emission;
                    veh.ContractCategory = vehicle.ContractCategory;
                    veh.ContractEndDate = vehicle.ContractEndDate;
                    veh.ContractStartDate = vehicle.ContractStartDate;
                    veh.CostCenterName = vehicle.CostCenterName;
                    veh.CurrentMileage = vehicle.CurrentMileage;
                    veh.DateCurrentMileageReported = vehicle.DateCurrentMileageReported;
                    veh.Duration = vehicle.Duration;
                    veh.EnvironmentalLabel = vehicle.EnvironmentalLabel;
                    veh.EnvironmentalTaxation = vehicle.EnvironmentalTaxation;
                    veh.LeasingCompany = vehicle.LeasingCompany;
                    veh.LicensePlateNumber = vehicle.LicensePlateNumber;
                    veh.Make = vehicle.Make;
                    veh.Model = vehicle.Model;
                    veh.ModelYear = vehicle.ModelYear;
                    veh.MOTDate = vehicle.MOTDate;
                    veh.System = vehicle.System;
                    veh.TaxableValue = vehicle.TaxableValue;
                    veh.TheoreticFuelConsumption = vehicle.TheoreticFuelConsumption;
                    veh.Vehicle = vehicle.Vehicle;
                    veh.VehicleChoiceText = vehicle.VehicleChoiceText;
                    veh.VehicleId = vehicle.VehicleId;
                    veh.VersionName = vehicle.VersionName;

                    try
                    {
                        db.Insert(veh);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
            }
        }

        // Load the vehicle info from SQLite database
        public List<DriverDS.VehicleInfo> loadVehicleInfo()
        {
            // Returns a new list each call, empty when VehicleInfo has not been saved.
            lock (locker)
            {
                List<DriverDS.VehicleInfo> vehicleInfos = new List<DriverDS.VehicleInfo>();

                if (TableExists("VehicleInfo", db))
                {
                    foreach (VehicleInfo vehicle in db.Table<VehicleInfo>())
                    {
                        DriverDS.VehicleInfo veh = new DriverDS.VehicleInfo();
                        veh.AnnualMileage = vehicle.AnnualMileage;
                        veh.CarLevel = vehicle.CarLevel;
                        veh.CarRegistrationDate = vehicle.CarRegistrationDate;
                        veh.CarStatus = vehicle.CarStatus;
                        veh.CO2Emission = vehicle.CO2Emission;
                        veh.ContractCategory = vehicle.ContractCategory;
                        veh.ContractEndDate = vehicle.ContractEndDate;
                        veh.ContractStartDate = vehicle.ContractStartDate;
                        veh.CostCenterName = vehicle.CostCenterName;
                        veh.CurrentMileage = vehicle.CurrentMileage;
                        veh.DateCurrentMileageReported = vehicle.DateCurrentMileageReported;
                        veh.Duration = vehicle.Duration;
                        veh.EnvironmentalLabel = vehicle.EnvironmentalLabel;
                        veh.EnvironmentalTaxation = vehicle.EnvironmentalTaxation;
                        veh.LeasingCompany = vehicle.LeasingCompany;
                        veh.LicensePlateNumber = vehicle.LicensePlateNumber;
                        veh.Make = vehicle.Make;
                        veh.Model = vehicle.Model;
                        veh.ModelYear = vehicle.ModelYear;
                        veh.MOTDate = vehicle.MOTDate;
                        veh.System = vehicle.System;
                        veh.TaxableValue = vehicle.TaxableValue;
                        veh.TheoreticFuelConsumption = vehicle.TheoreticFuelConsumption;
                        veh.Vehicle = vehicle.Vehicle;
                        veh.VehicleChoiceText = vehicle.VehicleChoiceText;
                        veh.VehicleId = vehicle.VehicleId;
                        veh.VersionName = vehicle.VersionName;

                        vehicleInfos.Add(veh);
                    }
                }

                return vehicleInfos;
            }
        }


        // Save the User Info to SQLite database
        public void saveUserInfo(DriverDS.UserInfo userInfo)
        {
            // Keeps a single row, rebuilt on each save. A null userInfo throws after the old row
            // has been dropped.
            lock (locker)
            {
                db.DropTable<UserInfo>();
                db.CreateTable<UserInfo>();

                UserInfo ui = new UserInfo();
                ui.FirstName = userInfo.FirstName;
                ui.LastName = userInfo.LastName;
                ui.MiddleName = userInfo.MiddleName;
                ui.MustResetPassword = userInfo.MustResetPassword;
                ui.Name = userInfo.Name;
                ui.UnitOfMeasurment = userInfo.UnitOfMeasurment;

                try
                {
                    db.Insert(ui);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }

        // Load the User Info from SQLite database
        public DriverDS.UserInfo loadUserInfo()
        {
            // Unlike loadDriverInfo, this returns a new UserInfo with default fields rather than
            // null when the table is missing. An existing but empty table still makes ElementAt(0)
            // throw.
            lock (locker)
            {
                DriverDS.UserInfo ui = new DriverDS.UserInfo();

                if (TableExists("UserInfo", db))
                {
                    UserInfo userInfo = db.Table<UserInfo>().ElementAt(0);

                    ui.FirstName = userInfo.FirstName;
                    ui.LastName = userInfo.LastName;
                    ui.MiddleName = userInfo.MiddleName;
                    ui.MustResetPassword = userInfo.MustResetPassword;
                    ui.Name = userInfo.Name;
                    ui.UnitOfMeasurment = userInfo.UnitOfMeasurment;
                }

                return ui;
            }
        }

        // Offline login the user
        public bool offlineLogin(string username, string password)
        {
            // Checks the entered credentials against the single row saved by saveLogin. The
            // username is compared without regard to case by lower-casing both sides, so "User1"
            // matches a stored "user1". A null username or a null stored Username throws
            // NullReferenceException. With no LoginInfo table the result is false, so offline
            // login cannot succeed until saveLogin has run once.
            lock (locker)
            {
                if (TableExists("LoginInfo", db))
                {
                    LoginInfo loginInfo = db.Table<LoginInfo>().ElementAt(0);
                    // Because && short-circuits, PasswordMatches (and its PBKDF2 work) runs only
                    // when the username already matches.
                    if (username.ToLower().Equals(loginInfo.Username.ToLower()) && PasswordMatches(password, loginInfo.Password))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Marks a stored password that holds a hash rather than the typed text. PasswordMatches
        /// uses it to tell the two forms apart.
        /// </summary>
        const string PasswordHashPrefix = "pbkdf2:";

        /// <summary>
        /// PBKDF2 with HMAC-SHA256, 100,000 iterations and a 32-byte output. The same password and
        /// salt always give the same bytes, which lets PasswordMatches recompute and compare.
        /// </summary>
        static byte[] DerivePasswordHash(string password, byte[] salt)
        {
            return System.Security.Cryptography.Rfc2898DeriveBytes.Pbkdf2(password, salt, 100000, System.Security.Cryptography.HashAlgorithmName.SHA256, 32);
        }

        // A salted PBKDF2 hash of the password: "pbkdf2:" + salt + ":" + hash, both Base64
        static string HashPassword(string password)
        {
            // A fresh 16-byte random salt on every call, so the same password saved twice gives
            // two different stored strings.
            byte[] salt = System.Security.Cryptography.RandomNumberGenerator.GetBytes(16);
            // Traced sizes: 16 salt bytes become 24 Base64 characters and 32 hash bytes become 44,
            // so the result is 7 + 24 + 1 + 44 = 76 characters. Base64 never contains ':', so the
            // separator splits cleanly.
            return PasswordHashPrefix + Convert.ToBase64String(salt) + ":" + Convert.ToBase64String(DerivePasswordHash(password, salt));
        }

        // Compares with a stored hash, or with the password itself where it is saved (or stored before hashing)
        static bool PasswordMatches(string password, string stored)
        {
            // A value without the prefix is compared as plain text with the ordinal,
            // case-sensitive string Equals. This covers rows saved with savepw true.
            if (!stored.StartsWith(PasswordHashPrefix))
            {
                return password.Equals(stored);
            }
            // For a string made by HashPassword, Split gives exactly two parts: salt first, hash
            // second.
            string[] parts = stored.Substring(PasswordHashPrefix.Length).Split(':');
            // Re-derives with the stored salt so the candidate can be compared byte for byte with
            // the stored hash.
            byte[] hash = DerivePasswordHash(password, Convert.FromBase64String(parts[0]));
            // FixedTimeEquals takes the same time wherever the first differing byte is, and
            // returns false for arrays of different length.
            return System.Security.Cryptography.CryptographicOperations.FixedTimeEquals(hash, Convert.FromBase64String(parts[1]));
        }

        // Save login info to SQLite database; without "save password" only a salted hash of the password is kept
        public void saveLogin(string username, string password, bool savepw)
        {
            // Only one login is kept, since the table is rebuilt on each call. With savepw true
            // the password is stored as typed, so getSavedPassword can return it. Otherwise only
            // the "pbkdf2:" string is stored, and offlineLogin still works through
            // PasswordMatches.
            lock (locker)
            {
                db.DropTable<LoginInfo>();
                db.CreateTable<LoginInfo>();

                // The table was created just above, so the row is written whenever creation
                // succeeded.
                if (TableExists("LoginInfo", db))
                {
                    LoginInfo lf = new LoginInfo();
                    lf.Username = username;
                    lf.Password = savepw ? password : HashPassword(password);
                    lf.PasswordSaved = savepw;
                    // Unlike the other save methods, this insert has no try, so a failure
                    // propagates to the caller and leaves the login table empty.
                    db.Insert(lf);
                }
            }
        }

        // Returns the saved username
        public string getSavedUsername()
        {
            // Returns "" both when no login was saved and when the stored Username is null, so
            // callers cannot tell the two apart. An empty table throws from ElementAt(0).
            lock (locker)
            {
                if (TableExists("LoginInfo", db))
                {
                    LoginInfo lf = db.Table<LoginInfo>().ElementAt(0);
                    if (lf.Username != null)
                    {
                        return lf.Username;
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }
            }
        }

        // Returns the saved password
        public string getSavedPassword()
        {
            // When the login was saved with savepw false, this returns the stored "pbkdf2:" hash
            // string, not the password. Check isPasswordSaved before using the result as a
            // password.
            lock (locker)
            {
                if (TableExists("LoginInfo", db))
                {
                    LoginInfo lf = db.Table<LoginInfo>().ElementAt(0);
                    if (lf.Password != null)
                    {
                        return lf.Password;
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }
            }
        }

        // Check if password is saved
        public bool isPasswordSaved()
        {
            // Reads the flag from the first row, and gives false when no login table exists. An
            // empty table throws from ElementAt(0).
            lock (locker)
            {
                if (TableExists("LoginInfo", db))
                {
                    return db.Table<LoginInfo>().ElementAt(0).PasswordSaved;
                }

                return false;
            }
        }

        // Save settings to SQLite database
        public void saveUserSettings(Dictionary<string, string> settings)
        {
            // Each dictionary entry becomes one row, and dictionary keys are unique, so no key is
            // written twice. settings must be non-null.
            lock (locker)
            {
                db.DropTable<UserSettings>();
                db.CreateTable<UserSettings>();

                if (TableExists("UserSettings", db))
                {
                    foreach (string k in settings.Keys)
                    {
                        UserSettings us = new UserSettings()
                        {
                            Key = k,
                            Value = settings[k]
                        };

                        // The inserts have no try: one failure stops the loop and propagates,
                        // leaving only the settings already written.
                        db.Insert(us);
                    }
                }
            }
        }

        // Load the settings keys and values from the SQLite database
        public Dictionary<string, string> loadUserSettings()
        {
            // Rebuilds the dictionary from the rows. A missing table gives an empty dictionary.
            lock (locker)
            {
                Dictionary<string, string> settings = new Dictionary<string, string>();

                if (TableExists("UserSettings", db))
                {
                    foreach (UserSettings us in db.Table<UserSettings>())
                    {
                        string key = us.Key;
                        string value = us.Value;

                        // Assigning through the indexer means a repeated key keeps the last value
                        // read instead of throwing as Add would.
                        settings[key] = value;
                    }
                }

                return settings;
            }
        }

        /// <summary>
        /// Runs caller-supplied SQL under the lock with no parameters, so the caller builds the
        /// whole statement. It returns the number of rows the statement changed.
        /// </summary>
        public int Execute(string s)
        {
            lock (locker)
            {
                return db.Execute(s);
            }
        }
        /// <summary>
        /// Runs a raw SELECT and fills a new T for each row, matching columns to members by name.
        /// </summary>
        public List<T> Query<T>(string s) where T : new()
        {
            lock (locker)
            {
                return db.Query<T>(s);
            }
        }
        /// <summary>
        /// Deletes the row matching obj's primary key and returns the number of rows removed.
        /// </summary>
        public int Delete(object obj)
        {
            lock (locker)
            {
                return db.Delete(obj);
            }
        }

        /// <summary>
        /// Empties T's table but keeps it, unlike the DropTable used by the save methods.
        /// </summary>
        public int DeleteAll<T>() where T : new()
        {
            lock (locker)
            {
                return db.DeleteAll<T>();
            }
        }

        /// <summary>
        /// Inserts obj into the table for its type and returns the number of rows added. Failures
        /// propagate, unlike the save methods.
        /// </summary>
        public int Insert(object obj)
        {
            lock (locker)
            {
                return db.Insert(obj);
            }
        }

        /// <summary>
        /// Inserts every object in the sequence under one hold of the lock.
        /// </summary>
        public int InsertAll(System.Collections.IEnumerable objects)
        {
            lock (locker)
            {
                return db.InsertAll(objects);
            }
        }

        /// <summary>
        /// Replaces an existing row with the same primary key instead of failing on it.
        /// </summary>
        public int InsertOrReplace(object obj)
        {
            lock (locker)
            {
                return db.InsertOrReplace(obj);
            }
        }

        /// <summary>
        /// Updates the row whose primary key matches obj.
        /// </summary>
        public int Update(object obj)
        {
            lock (locker)
            {
                return db.Update(obj);
            }
        }

        /// <summary>
        /// Updates each object in the sequence by primary key under one hold of the lock.
        /// </summary>
        public int UpdateAll(System.Collections.IEnumerable objects)
        {
            lock (locker)
            {
                return db.UpdateAll(objects);
            }
        }
    }
}
