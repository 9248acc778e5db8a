/*
 * Converts parsed criteria, checked against the Contact type, into the client's JSON filter arrays
 * and into OData filter strings, and compares the exact text of each result. The helpers parse a
 * criteria string, binding positional parameters to its ? placeholders, and then convert it. Catch
 * turns a thrown exception into a value that can be checked. A second test covers how
 * MobileFilterController.CombineCriteria merges several criteria.
 */
using System;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Mobile;
using DevExpress.ExpressApp.Mobile.Services;
using DevExpress.ExpressApp.Mobile.SystemModule;
using Xunit;

namespace Mobile.Tests {
    public class CriteriaTests {
        /// <summary>
        /// Serializes the converted array to JSON text, so that nesting, quoting and literals are
        /// all compared as one string.
        /// </summary>
        static string JSArray(string criteria, params object[] parameters) {
            return JsonSerializationHelper.Serialize(ODataCriteriaVisitor.ConvertToJSArray(CriteriaOperator.Parse(criteria, parameters), typeof(Contact)));
        }
        static string ODataFilter(string criteria, params object[] parameters) {
            return ODataCriteriaVisitor.ConvertToODataString(CriteriaOperator.Parse(criteria, parameters), typeof(Contact));
        }
        /// <summary>
        /// Returns the exception the action throws, or null when it throws none. Assert.IsType then
        /// fails on null.
        /// </summary>
        static Exception Catch(Action action) {
            try { action(); } catch(Exception e) { return e; }
            return null;
        }
        /// <summary>
        /// Builds the text expected for a client-side literal, e.g. Literal("30") gives new
        /// DevExpress.data.EdmLiteral("30").
        /// </summary>
        static string Literal(string text) {
            return "new DevExpress.data.EdmLiteral(\"" + text + "\")";
        }

        [Fact]
        public void ParsedCriteriaBecomeClientFilters() {
            // A value goes out as an EdmLiteral holding its OData text: 30 stays 30, while the
            // string 'A' keeps its quotes as 'A'.
            Assert.Equal("[\"Age\",\">\"," + Literal("30") + "]", JSArray("[Age] > 30"));
            Assert.Equal("Age gt 30 and startswith(Name,'A')", ODataFilter("[Age] > 30 And StartsWith([Name], 'A')"));
            Assert.Equal("[[\"Age\",\">\"," + Literal("30") + "],\"and\",[\"Name\",\"startswith\"," + Literal("'A'") + "]]", JSArray("[Age] > 30 And StartsWith([Name], 'A')"));
            // The doubled quote in 'R''D' is kept, Contains becomes substringof with the text
            // first, and the nested group stays in parentheses.
            Assert.Equal("Department/Title eq 'R''D' or (Age lt 5 and substringof('x',Name))", ODataFilter("[Department.Title] = 'R''D' Or ([Age] < 5 And Contains([Name], 'x'))"));
            // Is Null becomes an equality with null, and Not becomes a "!" array wrapping the
            // negated condition.
            Assert.Equal("[[\"Name\",\"=\",null],\"and\",[\"!\",[\"Age\",\"<>\"," + Literal("3") + "]]]", JSArray("[Name] Is Null And Not [Age] <> 3"));
            // In (1, 2) expands to an Or of one equality per listed value.
            Assert.Equal("Age eq 1 or Age eq 2", ODataFilter("[Age] In (1, 2)"));
            Assert.Equal("[[\"Age\",\"=\"," + Literal("1") + "],\"or\",[\"Age\",\"=\"," + Literal("2") + "]]", JSArray("[Age] In (1, 2)"));
            // An enum member given by name or as a value is sent as its number.
            Assert.Equal("Priority eq 2", ODataFilter("[Priority] = 'High'"));
            Assert.Equal("Priority eq 1", ODataFilter("[Priority] = ?", Priority.Normal));
            Assert.Equal("[\"Birthday\",\">=\"," + Literal("datetime'2024-01-31T00:00:00'") + "]", JSArray("[Birthday] >= #2024-01-31#"));
            // A reference is compared through its key.
            Guid key = new Guid("0f8fad5b-d9cb-469f-a165-70867728950e");
            Assert.Equal("Department/Oid eq guid'0f8fad5b-d9cb-469f-a165-70867728950e'", ODataFilter("[Department] = ?", new Department() { Oid = key }));
            Assert.Equal("Department/Oid eq guid'0f8fad5b-d9cb-469f-a165-70867728950e'", ODataFilter("[Department.Oid] = {0f8fad5b-d9cb-469f-a165-70867728950e}"));
            // Date functions become today's date literal, in the visitor and in the filter-array processor alone.
            string today = "[\"Birthday\",\"<\"," + Literal("datetime'" + DateTime.Today.ToString("yyyy-MM-dd") + "T00:00:00'") + "]";
            Assert.Equal(today, JSArray("[Birthday] < LocalDateTimeToday()"));
            Assert.Equal(today, JsonSerializationHelper.Serialize(new CriteriaToJSArrayProcessor(typeof(Contact)).Process(CriteriaOperator.Parse("[Birthday] < LocalDateTimeToday()"))));
            // A property that Contact does not have is expected to throw
            // InvalidOperationException.
            Assert.IsType<InvalidOperationException>(Catch(() => ODataFilter("[Missing] = 1")));
        }

        [Fact]
        public void CombineCriteriaKeepsEmptyCollectionCriteriaAndJoinsTheRestWithAnd() {
            CriteriaOperator age = CriteriaOperator.Parse("[Age] > 30"), name = CriteriaOperator.Parse("[Name] = 'A'");
            // Null arguments are skipped and the rest are joined with And. The result equals, by
            // value, the criteria parsed from the joined text.
            Assert.Equal(CriteriaOperator.Parse("[Age] > 30 And [Name] = 'A'"), MobileFilterController.CombineCriteria(age, null, name));
            // A single remaining criterion is returned as the same instance, not wrapped.
            Assert.Same(age, MobileFilterController.CombineCriteria(null, age));
            Assert.Null(MobileFilterController.CombineCriteria());
            // When any argument equals EmptyCollectionCriteria (here a clone of it), the result is
            // the shared EmptyCollectionCriteria instance itself, whatever the other arguments
            // are.
            Assert.Same(CollectionSourceBase.EmptyCollectionCriteria, MobileFilterController.CombineCriteria(age, CriteriaOperator.Clone(CollectionSourceBase.EmptyCollectionCriteria)));
        }
    }
}
