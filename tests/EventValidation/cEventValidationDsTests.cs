/*
 * Checks the event validation data classes against the shared test database. cData inserts two
 * companies whose activity and group events are rated on one attribute. Each test then fills
 * cEventValidationDs or cAttrEventValuationDs and asserts the rows read back or the company
 * attributes written. Every test builds its own companies and a fresh attribute code, so rows that
 * other tests insert into the same database do not match its queries.
 */
using System;
using System.Data;
using System.Linq;
using Belmeza.Database;
using Belmeza.Event.Validation.Database;
using Belmeza.Utility;
using Belmeza.Utility.Attributes;
using Belmeza.Utility.Basics;
using Xunit;

namespace Belmeza.Tests.EventValidation
{
    /// <summary>
    /// The data side of the event validation (issue 2): the events of a company, the supplier valuation
    /// and the attribute summary, against the test database.
    /// </summary>
    [Collection("db")]
    public class cEventValidationDsTests
    {
        #region Test data

        /// <summary>
        /// Two companies with events under a project, a contract and a service, rated on one attribute
        /// QUALn whose weight (general attribute &lt;$DWA_QUALn&gt;) is 2.
        /// </summary>
        private class cData
        {
            /// <summary>
            /// Ids of the inserted rows. companyA owns the project activity and the service group,
            /// companyB the contract activity.
            /// </summary>
            public int companyA, companyB, projectEvent, contractEvent, serviceGroupEvent, attrType;
            public string code;

            public cData(double? weight = 2.0)
            {
                // Eight hex digits of a new Guid make the code unique per instance, so lookups by
                // code find only this instance's attribute and weight types.
                code = "QUAL" + Guid.NewGuid().ToString("N").Substring(0, 8);
                companyA = cDbFixture.insert("INSERT INTO tAddrCompany (name) VALUES (?)", "Alpha");
                companyB = cDbFixture.insert("INSERT INTO tAddrCompany (name) VALUES (?)", "Beta");
                int project = cDbFixture.insert("INSERT INTO tProject (code, name) VALUES (?, ?)", "P1", "Bau");
                int contract = cDbFixture.insert("INSERT INTO tContract (code, name) VALUES (?, ?)", "V1", "Wartung");
                int service = cDbFixture.insert("INSERT INTO tService (code, name) VALUES (?, ?)", "S1", "Reinigung");
                // Events point at the activity's masterId, not its id. Deriving it from companyA
                // (company 7 gives 7000 and 7001) keeps the instances apart.
                int master = companyA * 1000;
                cDbFixture.insert("INSERT INTO tActivity (masterId, name, companyId, parentObjectType, parentObjectId) VALUES (?, ?, ?, ?, ?)",
                    master, "Mauern", companyA, (int)objectT.project, project);
                cDbFixture.insert("INSERT INTO tActivity (masterId, name, companyId, parentObjectType, parentObjectId) VALUES (?, ?, ?, ?, ?)",
                    master + 1, "Pflege", companyB, (int)objectT.contract, contract);
                int group = cDbFixture.insert("INSERT INTO tActivityGroup (name, companyId, parentObjectType, parentObjectId) VALUES (?, ?, ?, ?)",
                    "Fenster", companyA, (int)objectT.service, service);
                // Project event on 10 Jan for A, rated 4. Contract event on 1 Mar for B, rated 5.
                // Group event on 1 Feb for A, rated 3.
                projectEvent = cDbFixture.insert("INSERT INTO tActivityEvent (parentId, eventType, eventDate, name) VALUES (?, 0, ?, ?)",
                    master, new DateTime(2026, 1, 10), "Abnahme");
                contractEvent = cDbFixture.insert("INSERT INTO tActivityEvent (parentId, eventType, eventDate, name) VALUES (?, 0, ?, ?)",
                    master + 1, new DateTime(2026, 3, 1), "Wartung März");
                serviceGroupEvent = cDbFixture.insert("INSERT INTO tActivityGroupEvent (parentId, eventType, eventDate, name) VALUES (?, 4, ?, ?)",
                    group, new DateTime(2026, 2, 1), "Fensterputz");
                attrType = cDbFixture.insert("INSERT INTO tActivityEventAttributeType (code, name, dataType) VALUES (?, ?, 2)", code, "Qualität");
                cDbFixture.insert("INSERT INTO tActivityEventAttribute (attrId, parentId, vReal) VALUES (?, ?, 4)", attrType, projectEvent);
                cDbFixture.insert("INSERT INTO tActivityEventAttribute (attrId, parentId, vReal) VALUES (?, ?, 5)", attrType, contractEvent);
                cDbFixture.insert("INSERT INTO tActivityGroupEventAttribute (attrId, parentId, vReal) VALUES (?, ?, 3)", attrType, serviceGroupEvent);
                // The weight type carries the same code as the event attribute type. A null weight
                // inserts no weight.
                if (weight.HasValue)
                {
                    int dwType = cDbFixture.insert("INSERT INTO tDwAttributeType (code, name, dataType) VALUES (?, ?, 2)", code, "Gewicht");
                    cDbFixture.insert("INSERT INTO tDwAttribute (attrId, vReal) VALUES (?, ?)", dwType, weight.Value);
                }
            }
        }

        /// <summary>
        /// Reads one column of a company's attribute row chosen by type code, or DBNull when the
        /// company has no such row.
        /// </summary>
        private static object companyValue(int companyId, string code, string column)
        {
            return dw.whDb.dLookupSQL(column, "tAddrAttribute INNER JOIN tAddrAttributeType ON tAddrAttribute.attrId = tAddrAttributeType.id",
                string.Format("tAddrAttribute.companyId = {0} AND tAddrAttributeType.code = '{1}'", companyId, code), DBNull.Value);
        }

        #endregion Test data

        /// <summary>
        /// Takes the collection's cDbFixture but keeps nothing; the tests use its static helpers
        /// and dw.whDb.
        /// </summary>
        public cEventValidationDsTests(cDbFixture db) { }

        [Fact]
        public void fill_loads_a_companys_activity_and_group_events_with_their_parent_text()
        {
            var d = new cData();
            var ds = new cEventValidationDs();

            // With MinValue and MaxValue only the company filter applies. Company A has the
            // project event and the group event, not B's contract event.
            ds.fill(d.companyA.ToString(), DateTime.MinValue, DateTime.MaxValue);

            Assert.Equal(new[] { d.projectEvent, d.serviceGroupEvent }, ds.tActivityEvent.Rows.Cast<SchemaEventValidation.tActivityEventRow>().Select(r => r.id));
            SchemaEventValidation.tActivityEventRow project = ds.tActivityEvent[0], group = ds.tActivityEvent[1];
            // Level 1 is an event under an activity, 2 one under a group. The parent text joins
            // code and name with a space.
            Assert.Equal(1, project.eventLevel);
            Assert.Equal("P1 Bau", project.parentObjectTypeName);
            Assert.Equal("Mauern", project.parentName);
            Assert.Equal(2, group.eventLevel);
            Assert.Equal("S1 Reinigung", group.parentObjectTypeName);
            Assert.Equal("Alpha", group.companyName);
        }

        [Fact]
        public void fill_sends_one_open_date_bound_as_null()
        {
            var d = new cData();
            var ds = new cEventValidationDs();

            // Only the start (15 Jan) is given, so the 10 Jan project event drops out and the 1
            // Feb group event stays.
            ds.fill(d.companyA.ToString(), new DateTime(2026, 1, 15), DateTime.MaxValue);
            Assert.Equal(new[] { d.serviceGroupEvent }, ds.tActivityEvent.Rows.Cast<SchemaEventValidation.tActivityEventRow>().Select(r => r.id));

            // Only the end (1 Feb) is given, and B's one event is on 1 Mar. The empty result also
            // shows that fill drops the rows of the earlier call on the same ds.
            ds.fill(d.companyB.ToString(), DateTime.MinValue, new DateTime(2026, 2, 1));
            Assert.Empty(ds.tActivityEvent.Rows);
        }

        [Fact]
        public void createSupplierValuation_warns_of_a_missing_type_then_writes_the_weighted_mean_per_company()
        {
            var d = new cData();
            var ds = new cEventValidationDs();
            string events = cIdList.list(new[] { d.projectEvent, d.contractEvent }), groupEvents = cIdList.list(new[] { d.serviceGroupEvent });

            // without the company attribute types nothing is written and the first missing one is named
            if (dw.whDb.dLookupSQL("id", "tAddrAttributeType", "code = 'VALNUM'", -1).Equals(-1))
            {
                // Only a run against a database without VALNUM takes this path. The INSERT below
                // adds the three types, so later runs skip it.
                cDwMsg.messages.Clear();
                ds.createSupplierValuation(events, groupEvents, null);
                Assert.Contains("VALNUM", cDwMsg.messages.Single().text);
                Assert.Equal(MessageBoxIconWarning, cDwMsg.messages.Single().kind);
                dw.whDb.execute("INSERT INTO tAddrAttributeType (code, dataType) VALUES ('VALNUM', 2), ('VALON', 3), ('VALBY', 0)");
            }

            // Cleared so that Single() below sees only this run's message.
            cDwMsg.messages.Clear();
            ds.createSupplierValuation(events, groupEvents, null);

            // A: (4*2 + 3*2) / 2 = 7, B: 5*2 = 10
            Assert.Equal(7.0, companyValue(d.companyA, "VALNUM", "vReal"));
            Assert.Equal(10.0, companyValue(d.companyB, "VALNUM", "vReal"));
            Assert.Equal(DateTime.Today, ((DateTime)companyValue(d.companyA, "VALON", "vDateTime")).Date);
            Assert.Equal(dw.userName(), companyValue(d.companyB, "VALBY", "vString"));
            // The one message carries the figure 2, matching the two companies valued here.
            Assert.Contains(" 2 ", cDwMsg.messages.Single().text);

            // a second run updates the rows instead of adding others
            dw.whDb.execute("UPDATE tActivityEventAttribute SET vReal = 1 WHERE parentId = ?", cDbFixture.pars(d.contractEvent));
            // With the contract event now rated 1, B becomes 1*2 = 2.
            ds.createSupplierValuation(events, groupEvents, null);
            Assert.Equal(2.0, companyValue(d.companyB, "VALNUM", "vReal"));
            // Three rows, one each for VALNUM, VALON and VALBY, show the rerun updated rather than
            // added. count(*) reads back as a long, hence 3L.
            Assert.Equal(3L, dw.whDb.dLookupSQL("SELECT count(*) FROM tAddrAttribute WHERE companyId = ?", cDbFixture.pars(d.companyB), 0));

            // a run over group events only leaves the companies of the earlier events alone
            ds.createSupplierValuation("", groupEvents, null);
            // No activity event names B, so B keeps 2. A is recomputed from the group event alone:
            // 3*2 / 1 = 6.
            Assert.Equal(2.0, companyValue(d.companyB, "VALNUM", "vReal"));
            Assert.Equal(6.0, companyValue(d.companyA, "VALNUM", "vReal"));
        }

        private const System.Windows.Forms.MessageBoxIcon MessageBoxIconWarning = System.Windows.Forms.MessageBoxIcon.Warning;

        [Fact]
        public void the_summary_averages_each_attribute_over_the_events_and_over_the_group_events()
        {
            var d = new cData();
            // the summary's level, and that of one activity event: the query takes both lists at each
            foreach (attrLevelT level in new[] { attrLevelT.eventValidationEvent, attrLevelT.ActivityEventLevel })
            {
                // Both levels must give the same rows for the same two id lists.
                var ds = new cAttrEventValuationDs((cWhDb)dw.whDb, level);

                ds.fillTable(cIdList.list(new[] { d.projectEvent, d.contractEvent }), cIdList.list(new[] { d.serviceGroupEvent }));

                // Project and contract events give (4 + 5) / 2 = 4.5 and the group event 3, in
                // that order. The weight of 2 plays no part here.
                Assert.Equal(new[] { 4.5, 3.0 }, ds.tAttribute.Rows.Cast<DataRow>().Where(r => (int)r["attrId"] == d.attrType).Select(r => (double)r["vReal"]));
                Assert.Contains(ds.tAttributeType.Rows.Cast<DataRow>(), r => (string)r["code"] == d.code);
            }
        }
    }
}
