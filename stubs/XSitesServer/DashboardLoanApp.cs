// Stand-in for the XSites Dashboard and LoanApp services, which cannot be had here.
// Dashboard.GetData: the account's appraisal orders (orders.xml) picked by the WHERE clause the
// dashboard sends (its date filters on D1.SolicitDate2, T-SQL DATEADD/DATEDIFF), shown as HTML.
// LoanApp: GetLoanApplications lists the account's loan applications (loanapps.xml),
// GetLoanCalyx gives one, LoadCalyx stores one sent back (a new ID when it has none or an unknown one);
// a loan's status entries (its Statuses) are given by GetStatus, saved by UpdateStatus (by StatusID) and
// replaced by ReplaceStatus (from a Point file's milestones, the latest first); CheckIncompleteStatus
// tells which of the loans asked about are incomplete (its Incomplete flag).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace XSitesServer
{
    public partial class Server
    {
        string Dashboard(string user, XElement request)
        {
            string file = Path.Combine(m_dataDir, "orders.xml");
            var orders = (File.Exists(file) ? XElement.Load(file) : new XElement("orders")).Elements("order")
                .Where(o => (string)o.Attribute("user") == user).ToList();
            string filter = (string)request.Element("Filter") ?? "";
            if (filter.Trim() != "")
                orders = orders.Where(o => new WhereClause(filter).Matches((DateTime)o.Attribute("solicited"))).ToList();
            decimal billed = orders.Sum(o => (decimal)o.Attribute("fee"));
            decimal due = orders.Sum(o => (decimal)o.Attribute("fee") - (decimal)o.Attribute("paid"));
            var html = new XElement("div",
                new XElement("p", string.Format(CultureInfo.InvariantCulture, "Invoice Analysis: {0} orders, total billed {1:0.00}, total due {2:0.00}", orders.Count, billed, due)),
                orders.Select(o => new XElement("p", string.Format("Order {0}: {1}, {2}, due {3}, {4}",
                    (string)o.Attribute("id"), (string)o.Attribute("borrower"), (string)o.Attribute("address"), (string)o.Attribute("due"), (string)o.Attribute("status")))));
            return html.ToString(SaveOptions.DisableFormatting);
        }

        string LoanApp(string op, string user, string data)
        {
            string file = Path.Combine(m_dataDir, "loanapps.xml");
            XElement all = File.Exists(file) ? XElement.Load(file) : new XElement("loanapps");
            var mine = all.Elements("LoanApplication").Where(l => (string)l.Attribute("user") == user).ToList();
            Func<XElement, XElement> copy = l => new XElement(l.Name, l.Elements().Where(e => e.Name != "Statuses" && e.Name != "Incomplete"));
            Func<string, XElement> find = id =>
            {
                XElement found = mine.FirstOrDefault(l => (string)l.Element("LoanApplicationID") == id.Trim());
                if (found == null)
                    throw new InvalidOperationException("No loan application " + id.Trim() + ".");
                return found;
            };
            switch (op)
            {
                case "GetLoanApplications":
                    return new XElement("LoanApplications", mine.Select(copy)).ToString(SaveOptions.DisableFormatting);
                case "GetLoanCalyx":
                    {
                        string id = XElement.Parse(data).Value.Trim();
                        XElement loan = mine.FirstOrDefault(l => (string)l.Element("LoanApplicationID") == id);
                        if (loan == null)
                            throw new InvalidOperationException("No loan application " + id + ".");
                        return copy(loan).ToString(SaveOptions.DisableFormatting);
                    }
                case "GetStatus":
                    return new XElement("Statuses", find(XElement.Parse(data).Value).Elements("Statuses").Elements("Status")).ToString(SaveOptions.DisableFormatting);
                case "CheckIncompleteStatus":
                    return new XElement("LoanApplications", XElement.Parse(data).Elements("LoanApplicationID")
                        .Select(id => new XElement("LoanApplication", new XElement("LoanApplicationID", id.Value),
                            new XElement("Incomplete", ((string)find(id.Value).Element("Incomplete") ?? "false").Trim().ToLowerInvariant()))))
                        .ToString(SaveOptions.DisableFormatting);
                case "UpdateStatus":
                case "ReplaceStatus":
                    {
                        XElement sent = XElement.Parse(data);
                        XElement loan = find((string)sent.Element("LoanApplicationID") ?? "");
                        XElement statuses = loan.Element("Statuses");
                        if (statuses == null)
                            loan.Add(statuses = new XElement("Statuses"));
                        if (op == "ReplaceStatus")
                        {
                            var entries = sent.Elements("Replace").Elements("Status").OrderByDescending(e => (int)e.Element("SortOrder")).ToList();
                            statuses.ReplaceNodes(entries.Select((e, i) => new XElement("Status",
                                new XElement("StatusID", i + 1), new XElement("Description", (string)e.Element("Description")),
                                new XElement("DateReceived", (string)e.Element("Date")), new XElement("HasDates", 2), new XElement("Completed", "true"))));
                        }
                        else
                            foreach (XElement status in sent.Elements("Statuses").Elements("Status"))
                            {
                                XElement old = statuses.Elements("Status").FirstOrDefault(e => (string)e.Element("StatusID") == (string)status.Element("StatusID"));
                                if (old == null)
                                {
                                    status.SetElementValue("StatusID", statuses.Elements("Status").Select(e => (int)e.Element("StatusID")).DefaultIfEmpty(0).Max() + 1);
                                    statuses.Add(status);
                                }
                                else
                                    old.ReplaceWith(status);
                            }
                        all.Save(file);
                        return "";
                    }
                default: // LoadCalyx
                    {
                        XElement sent = XElement.Parse(data);
                        string id = ((string)sent.Element("LoanApplicationID") ?? "").Trim();
                        XElement old = mine.FirstOrDefault(l => (string)l.Element("LoanApplicationID") == id);
                        if (old == null)
                        {
                            id = (all.Elements("LoanApplication").Select(l => (int)l.Element("LoanApplicationID")).DefaultIfEmpty(0).Max() + 1).ToString(CultureInfo.InvariantCulture);
                            sent.SetElementValue("LoanApplicationID", id);
                            old = new XElement("LoanApplication", new XAttribute("user", user));
                            all.Add(old);
                        }
                        foreach (XElement field in sent.Elements())
                            old.SetElementValue(field.Name, field.Value);
                        all.Save(file);
                        return new XElement("LoanApplicationID", id).ToString(SaveOptions.DisableFormatting);
                    }
            }
        }

        /// <summary>
        /// A T-SQL WHERE clause of comparisons joined by AND over the column D1.SolicitDate2, with
        /// the date functions DATEADD(unit, n, date) and DATEDIFF(unit, start, end) (units d, m,
        /// yy; the number 0 as a date is 1900-01-01, as in SQL Server).
        /// </summary>
        class WhereClause
        {
            static readonly DateTime Zero = new DateTime(1900, 1, 1);
            readonly List<string> m_tokens;
            int m_pos;
            DateTime m_value;

            public WhereClause(string sql)
            {
                // Characters the pattern does not match are dropped, so T-SQL's != loses its ! and
                // is read here as =, unlike SQL Server, where it means not equal.
                m_tokens = Regex.Matches(sql, @"'[^']*'|>=|<=|<>|[(),=<>]|-?\d+|[\w.]+").Cast<Match>().Select(m => m.Value).ToList();
            }

            public bool Matches(DateTime value)
            {
                m_value = value;
                m_pos = 0;
                if (Peek().Equals("WHERE", StringComparison.OrdinalIgnoreCase)) m_pos++;
                bool result = Comparison();
                // Only AND joins comparisons here. At an OR, unlike in SQL Server, the loop stops,
                // and that token and everything after it are ignored, so the result is that of the
                // comparisons before it.
                while (m_pos < m_tokens.Count && Next().Equals("AND", StringComparison.OrdinalIgnoreCase))
                    result &= Comparison();
                return result;
            }

            string Peek() { return m_pos < m_tokens.Count ? m_tokens[m_pos] : ""; }
            string Next() { return m_tokens[m_pos++]; }

            bool Comparison()
            {
                DateTime left = AsDate(Value());
                string op = Next();
                int c = left.CompareTo(AsDate(Value()));
                switch (op)
                {
                    case ">=": return c >= 0;
                    case "<=": return c <= 0;
                    case ">": return c > 0;
                    case "<": return c < 0;
                    case "=": return c == 0;
                    case "<>": return c != 0;
                    default: throw new FormatException("Unknown operator " + op);
                }
            }

            object Value()
            {
                string t = Next();
                if (t.StartsWith("'")) return DateTime.Parse(t.Trim('\''), CultureInfo.InvariantCulture);
                int n;
                if (int.TryParse(t, out n)) return n;
                if (t.Equals("D1.SolicitDate2", StringComparison.OrdinalIgnoreCase)) return m_value;
                // Only DATEADD and DATEDIFF are evaluated; other T-SQL functions such as GETDATE()
                // are not. A parenthesis that opens a group is also taken as a function name here,
                // unlike in SQL Server.
                string fn = t.ToUpperInvariant();
                Next(); // (
                string unit = Next().ToLowerInvariant();
                Next(); // ,
                object a = Value();
                Next(); // ,
                object b = Value();
                Next(); // )
                if (fn == "DATEADD")
                {
                    int k = (int)a;
                    DateTime d = AsDate(b);
                    // Only yy, year, m and mm are read as in SQL Server; every other unit counts
                    // as days here. So DATEADD(yyyy, 1, x), DATEADD(month, 1, x) or DATEADD(wk, 1,
                    // x) adds one day where SQL Server adds a year, a month or a week.
                    return unit == "yy" || unit == "year" ? d.AddYears(k) : unit == "m" || unit == "mm" ? d.AddMonths(k) : d.AddDays(k);
                }
                if (fn == "DATEDIFF")
                {
                    DateTime d1 = AsDate(a), d2 = AsDate(b);
                    // The same unit rule holds for DATEDIFF: with yyyy, month or wk it counts
                    // days, where SQL Server counts year, month or week boundaries.
                    return unit == "yy" || unit == "year" ? d2.Year - d1.Year
                        : unit == "m" || unit == "mm" ? (d2.Year - d1.Year) * 12 + d2.Month - d1.Month
                        : (int)(d2.Date - d1.Date).TotalDays;
                }
                throw new FormatException("Unknown function " + t);
            }

            static DateTime AsDate(object v)
            {
                return v is int ? Zero.AddDays((int)v) : (DateTime)v;
            }
        }
    }
}
