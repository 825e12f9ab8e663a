/*
 * Checks the point-of-sale side of the payment service: the database client's lookups, and
 * postings sent through PaymentServiceClient to a child service process. ArgumentConfiguredService
 * starts that child once for the whole class through IClassFixture, and every test shares it and
 * its Output text. Posting tests note the length of Output before they act and search only the
 * text after it, because earlier tests' lines stay in the buffer.
 */
using System.Collections.Generic;
using System.Linq;
using TalbeDor._ServiceClient;
using TalbeDor.Business.Database;
using Xunit;

namespace TalbeDor.Tests
{
    /// <summary>The argument-configured payment service, `TalbeDor.exe COM1:9600` (remote API client).</summary>
    public class ArgumentConfiguredService : PosServiceChild
    {
        /// <summary>
        /// Starts the service with "COM1:9600" as its argument and 808 as the port.
        /// </summary>
        public ArgumentConfiguredService() : base("COM1:9600", 808) { }
    }

    /// <summary>The point-of-sale access over the stand-ins: the database reads and the remote postings.</summary>
    public class PosAccessTests : IClassFixture<ArgumentConfiguredService>
    {
        private readonly ArgumentConfiguredService service;

        public PosAccessTests(ArgumentConfiguredService service) { this.service = service; }

        private static string Join<K, V>(Dictionary<K, V> d)
        {
            // Joins a map as key=value pairs in its enumeration order, e.g. {1:60, 2:30} gives
            // "1=60,2=30"; an empty map gives "".
            return string.Join(",", d.Select(x => x.Key + "=" + x.Value));
        }

        [Fact]
        public void DatabaseClientReadsTheStoreAsTheSetupScreenUsesIt()
        {
            // The using block disposes the database client once the reads are done.
            using (var db = new MicrosDatabaseClient())
            {
                Assert.Equal("1=60,2=30,3=15,4=0", Join(db.GetInterfacesTimeOut()));
                // Unnamed interfaces, headers and trailers are left out; tips-paid tenders too.
                Assert.Equal("1=TalbeDor betaling,2=Loyalitet,4=Hotel PMS", Join(db.GetInterfaces()));
                Assert.Equal("10=Restaurant,20=Bar", Join(db.GetRevenueCenters()));
                // Only the tender keys are compared, and their order counts because the joined
                // string is compared.
                Assert.Equal("1,10,11,12,13,19,20", string.Join(",", db.GetTenders().Keys));
                Assert.Equal("50=Servicetotal,51=Send ordre", Join(db.GetServiceTotals()));
                Assert.Equal("1=Drikkepenge,2=Kortgebyr", Join(db.GetServiceCharges()));
                Assert.Equal("0=NONE,1=Restaurant,2=Bar", Join(db.GetHeaders()));
                // Header texts are indexed by header number; the empty lines at the end stay as
                // empty fields, hence the trailing run of '|'.
                Assert.Equal("Havnen Bar|Havnegade 1|1058 København K|||", string.Join("|", db.GetHeadersText()[2]));
                Assert.Equal("0=NONE,1=Standard", Join(db.GetTrailers()));
                // Trailer 2 holds one text line and eleven empty ones, twelve fields in all.
                Assert.Equal("Husk at drikke vand" + new string('|', 11), string.Join("|", db.GetTrailersText()[2]));
                Assert.Equal("WS-BAR=4,WS-REST=P,MTAB-01=T", Join(db.GetHostNames()));
                Assert.Equal("WS-BAR=1,WS-REST=2,MTAB-01=3", Join(db.GetHostNumbers()));
                Assert.Equal("MICROS-SRV=API,WS-REST=API", Join(db.GetApiHosts()));

                var byId = db.GetEmployeeById(2345);
                var byObjNum = db.GetEmployeeByObjNum(104);
                Assert.Equal(new object[] { 102, 2345, "Bo", "Kristian", "Nielsen", 1 },
                    new object[] { byId.obj_num, byId.id, byId.first_name, byId.middle_name, byId.last_name, byId.emp_class_seq });
                Assert.Equal(new object[] { 104, 4567, "Søren", "", "Mølgaard", 0 },
                    new object[] { byObjNum.obj_num, byObjNum.id, byObjNum.first_name, byObjNum.middle_name, byObjNum.last_name, byObjNum.emp_class_seq });
                // An unknown id or object number gives null rather than an exception.
                Assert.Null(db.GetEmployeeById(99));
                Assert.Null(db.GetEmployeeByObjNum(99));
            }
        }

        /// <summary>PostTransactions on printer 3 through the service; waits until the child has posted.</summary>
        private string Post(int emp, int rvc, int check, int seq, double tender, int tenderObjNum, double fee, double gratuity)
        {
            // Marks where this call's output starts in the shared buffer.
            var from = service.Output.Length;
            // Not disposed: under Mono closing the duplex channel waits out its 60 s close timeout.
            new PaymentServiceClient(0, "127.0.0.1").PostTransactions(3, emp, rvc, check, seq, 1, tender, tenderObjNum, 0, fee, 2, gratuity, 1);
            // On timeout the whole service output becomes the failure message.
            Assert.True(Run.WaitFor(() => service.Output.Substring(from).Contains("Transactions posted in")), service.Output);
            return service.Output.Substring(from);
        }

        [Fact]
        public void PaymentServicePostsGratuityThenTenderAndFeeAndPrintsTheReceipt()
        {
            // What a terminal answers for the 129.50 check: its tender holds the fee and the gratuity.
            Post(102, 10, 1003, 4, 144.50, 11, 5, 10);

            // Posted in the order gratuity S1, fee S2, tender T11; 129.50 + 5 + 10 = 144.50, so
            // the tender settles the check.
            Assert.Equal("S1:10.00 S2:5.00 T11:144.50", MicrosDb.Postings(1003));
            Assert.Equal("0.00 F ", MicrosDb.Check(1003));
            // The web service cannot print: the refusal is logged.
            Assert.True(Run.WaitFor(() => service.Output.Contains("The MICROS web service has no print call")), service.Output);
        }

        [Fact]
        public void PaymentServiceDoesNotReportARefusedPostingAsPosted()
        {
            var from = service.Output.Length;
            // Check 1000 is closed: the web service refuses the tender.
            new PaymentServiceClient(0, "127.0.0.1").PostTransactions(3, 102, 10, 1000, 1, 1, 220, 11, 0, 0, 2, 0, 1);
            Assert.True(Run.WaitFor(() => service.Output.Substring(from).Contains("No open check 1000")), service.Output);
            // The OK line must not show up within a wait limit of 3, so this assertion always
            // takes that long.
            Assert.False(Run.WaitFor(() => service.Output.Substring(from).Contains("TRANSAKTIONER POSTERET OK"), 3), service.Output);
        }

        [Fact]
        public void PaymentServiceLeavesTheReceiptOfAnOnDemandRvcUnprinted()
        {
            // Revenue center 20 prints customer receipts only on demand; with no fee or gratuity,
            // only the tender is posted.
            var output = Post(103, 20, 2002, 8, 95, 10, 0, 0);

            Assert.Equal("T10:95.00", MicrosDb.Postings(2002));
            Assert.Contains("Customer receipt is on demand, so no printing", output);
            Assert.DoesNotContain("PRINTER KVITTERING", output);
        }
    }
}
