// Stand-in for the accounting program that part 004's components talk to: answers qbXML requests over HTTP
// on loopback. This half keeps the records in memory per record type and answers each request.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace QBServer {
	public partial class QBStandIn {
		static readonly HashSet<string> TxnTypes = new HashSet<string> { "Invoice", "Check", "Deposit", "VendorCredit", "CreditMemo",
			"Bill", "SalesReceipt", "Estimate", "PurchaseOrder", "JournalEntry", "ReceivePayment" };
		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

		readonly object sync = new object();
		readonly Dictionary<string, List<XElement>> records = new Dictionary<string, List<XElement>>();
		uint nextId = 0x80000001;
		long nextSeq = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		int nextTxnNumber = 1;

		class QBFault : Exception {
			public readonly int Code;
			public QBFault(int code, string message) : base(message) { Code = code; }
		}

		// Answers one request document; null when it holds no message set.
		XDocument Handle(XDocument request) {
			XElement msgs = request.Root == null ? null : request.Root.Element("QBXMLMsgsRq");
			if (msgs == null) return null;
			bool stop = (string)msgs.Attribute("onError") != "continueOnError";
			var answers = new XElement("QBXMLMsgsRs");
			lock (sync) {
				foreach (XElement rq in msgs.Elements()) {
					XElement rs = Answer(rq);
					answers.Add(rs);
					if (stop && (string)rs.Attribute("statusSeverity") == "Error") break;
				}
			}
			return new XDocument(new XElement("QBXML", answers));
		}

		XElement Answer(XElement rq) {
			string name = rq.Name.LocalName, kind = name.EndsWith("Rq", StringComparison.Ordinal) ? name.Substring(0, name.Length - 2) : name;
			var rs = new XElement(kind + "Rs");
			if (rq.Attribute("requestID") != null) rs.Add(new XAttribute(rq.Attribute("requestID")));
			try {
				rs.Add(Run(kind, rq));
				rs.Add(new XAttribute("statusCode", 0), new XAttribute("statusSeverity", "Info"), new XAttribute("statusMessage", "Status OK"));
			} catch (QBFault f) {
				rs.Add(new XAttribute("statusCode", f.Code), new XAttribute("statusSeverity", f.Code == 1 ? "Info" : "Error"), new XAttribute("statusMessage", f.Message));
			}
			return rs;
		}

		IEnumerable<XElement> Run(string kind, XElement rq) {
			string now = Now();
			if (kind == "ListDel" || kind == "TxnDel" || kind == "TxnVoid") {
				string type = (string)rq.Element(kind + "Type"), idName = kind == "ListDel" ? "ListID" : "TxnID";
				XElement rec = Find(type, idName, (string)rq.Element(idName));
				var answer = new List<XElement> { new XElement(kind + "Type", type), new XElement(idName, (string)rec.Element(idName)) };
				if (kind == "TxnVoid") {
					Void(rec);
					Touch(rec, now);
					Derive(type, rec, true);
					answer.Add(new XElement("TimeVoided", now));
				} else {
					Records(type).Remove(rec);
					answer.Add(new XElement("TimeDeleted", now));
					XElement label = rec.Element(kind == "ListDel" ? "FullName" : "RefNumber");
					if (label != null) answer.Add(new XElement(label));
				}
				return answer;
			}
			if (kind.EndsWith("Add", StringComparison.Ordinal)) {
				string type = kind.Substring(0, kind.Length - 3);
				XElement add = Body(rq, kind);
				bool txn = IsTxnType(type, add);
				var ret = new XElement(type + "Ret", add.Elements().Select(e => AsRet(e, false)));
				Derive(type, ret, txn);
				if (!txn) CheckName(type, ret);
				Store(type, ret, txn);
				return new[] { Output(ret, true, false) };
			}
			if (kind.EndsWith("Mod", StringComparison.Ordinal)) {
				string type = kind.Substring(0, kind.Length - 3);
				XElement mod = Body(rq, kind);
				string idName = mod.Element("TxnID") != null ? "TxnID" : "ListID", seq = (string)mod.Element("EditSequence");
				XElement rec = Find(type, idName, (string)mod.Element(idName));
				if (seq != (string)rec.Element("EditSequence"))
					throw new QBFault(3200, "The provided edit sequence \"" + seq + "\" is out-of-date.");
				var copy = new XElement(rec);
				var given = mod.Elements().Where(e => e.Name != idName && e.Name != "EditSequence").Select(e => AsRet(e, true));
				foreach (var group in given.GroupBy(e => e.Name)) {
					var old = copy.Elements(group.Key).ToList();
					if (old.Count == 0) copy.Add(group);
					else {
						old[0].AddBeforeSelf(group);
						old.ForEach(e => e.Remove());
					}
				}
				bool txn = idName == "TxnID";
				Touch(copy, now);
				Derive(type, copy, txn);
				if (!txn && mod.Element("Name") != null) CheckName(type, copy);
				List<XElement> list = Records(type);
				list[list.IndexOf(rec)] = copy;
				return new[] { Output(copy, true, false) };
			}
			if (kind.EndsWith("Query", StringComparison.Ordinal)) {
				string type = kind.Substring(0, kind.Length - 5);
				// Only ListID, TxnID, FullName and RefNumber filter here; other query elements
				// such as MaxReturned or date range filters are ignored, while a real qbXML query
				// applies them.
				var filters = rq.Elements().Where(e => e.Name == "ListID" || e.Name == "TxnID" || e.Name == "FullName" || e.Name == "RefNumber").ToList();
				bool lines = !"false".Equals((string)rq.Element("IncludeLineItems"), StringComparison.OrdinalIgnoreCase);
				bool linked = "true".Equals((string)rq.Element("IncludeLinkedTxns"), StringComparison.OrdinalIgnoreCase);
				var found = Records(type).Where(r => filters.Count == 0 || filters.Any(f => Matches(r, f))).Select(r => Output(r, lines, linked)).ToList();
				if (found.Count == 0) throw new QBFault(1, "A query request did not find a matching object in QuickBooks");
				return found;
			}
			throw new QBFault(3000, "The request is not valid.");
		}

		// A copy of the record as answered; linked transactions only when a query asks for them.
		static XElement Output(XElement rec, bool lines, bool linked) {
			var r = new XElement(rec);
			if (!lines) r.Elements().Where(e => IsLine(e.Name.LocalName)).Remove();
			if (!linked) r.Elements("LinkedTxn").Remove();
			return r;
		}

		static XElement Body(XElement rq, string kind) {
			XElement body = rq.Element(kind);
			if (body == null) throw new QBFault(3000, "The request is not valid.");
			return body;
		}

		List<XElement> Records(string type) {
			List<XElement> list;
			if (!records.TryGetValue(type ?? "", out list)) records[type ?? ""] = list = new List<XElement>();
			return list;
		}

		XElement Find(string type, string idName, string id) {
			XElement rec = Records(type).FirstOrDefault(r => (string)r.Element(idName) == id);
			if (rec == null) throw new QBFault(3120, "Object \"" + id + "\" specified in the request cannot be found.");
			return rec;
		}

		static bool Matches(XElement rec, XElement filter) {
			if (filter.Name == "FullName")
				return string.Equals((string)rec.Element("FullName"), filter.Value, StringComparison.OrdinalIgnoreCase)
					|| string.Equals((string)rec.Element("Name"), filter.Value, StringComparison.OrdinalIgnoreCase);
			return (string)rec.Element(filter.Name) == filter.Value;
		}

		void CheckName(string type, XElement ret) {
			string full = (string)ret.Element("FullName");
			if (full == null) return;
			string id = (string)ret.Element("ListID");
			if (Records(type).Any(r => (string)r.Element("ListID") != id && string.Equals((string)r.Element("FullName"), full, StringComparison.OrdinalIgnoreCase)))
				throw new QBFault(3100, "The name \"" + (string)ret.Element("Name") + "\" of the list element is already in use.");
		}

		// Ids, stamps and EditSequence first (when absent), then the record joins its type's list.
		void Store(string type, XElement ret, bool txn) {
			string now = Now(), idName = txn ? "TxnID" : "ListID";
			var stamps = new List<XElement>();
			if (ret.Element(idName) == null) stamps.Add(new XElement(idName, NewId()));
			if (ret.Element("TimeCreated") == null) stamps.Add(new XElement("TimeCreated", now));
			if (ret.Element("TimeModified") == null) stamps.Add(new XElement("TimeModified", now));
			if (ret.Element("EditSequence") == null) stamps.Add(new XElement("EditSequence", NewSeq()));
			if (txn && ret.Element("TxnNumber") == null) stamps.Add(new XElement("TxnNumber", nextTxnNumber++));
			ret.AddFirst(stamps);
			Derive(type, ret, txn);
			Records(type).Add(ret);
		}

		// Line (and cash back) Add/Mod elements are kept as Ret elements with their TxnLineID first.
		XElement AsRet(XElement e, bool keepLineId) {
			string name = e.Name.LocalName;
			if (!name.EndsWith("LineAdd", StringComparison.Ordinal) && !name.EndsWith("LineMod", StringComparison.Ordinal)
				&& name != "CashBackInfoAdd" && name != "CashBackInfoMod") return new XElement(e);
			string lineId = keepLineId ? (string)e.Element("TxnLineID") : null;
			if (lineId == null || lineId == "-1") lineId = NewId();
			return new XElement(name.Substring(0, name.Length - 3) + "Ret", new XElement("TxnLineID", lineId),
				e.Elements().Where(c => c.Name != "TxnLineID").Select(c => new XElement(c)));
		}

		static bool IsLine(string name) {
			return name.EndsWith("LineAdd", StringComparison.Ordinal) || name.EndsWith("LineMod", StringComparison.Ordinal) || name.EndsWith("LineRet", StringComparison.Ordinal);
		}

		static bool IsTxnType(string type, XElement body) {
			return TxnTypes.Contains(type) || body.Elements().Any(e => IsLine(e.Name.LocalName));
		}

		// What the accounting program works out itself: a list record's Name/FullName, a transaction's totals.
		void Derive(string type, XElement ret, bool txn) {
			if (!txn) {
				if (ret.Element("Name") == null && (ret.Element("FirstName") != null || ret.Element("LastName") != null))
					ret.Add(new XElement("Name", string.Join(" ", new[] { "FirstName", "MiddleName", "LastName" }
						.Select(n => (string)ret.Element(n)).Where(s => !string.IsNullOrEmpty(s)))));
				XElement name = ret.Element("Name");
				if (name == null) return;
				ret.Elements("FullName").Remove();
				XElement parent = ret.Element("ParentRef");
				string parentName = parent == null ? null : (string)parent.Element("FullName")
					?? Records(type).Where(r => (string)r.Element("ListID") == (string)parent.Element("ListID")).Select(r => (string)r.Element("FullName")).FirstOrDefault();
				name.AddAfterSelf(new XElement("FullName", parentName == null ? name.Value : parentName + ":" + name.Value));
				return;
			}
			if (type == "Invoice") {
				decimal sub = 0;
				foreach (XElement line in ret.Elements("InvoiceLineRet")) {
					if (line.Element("Amount") == null && line.Element("Quantity") != null && line.Element("Rate") != null)
						line.Element("Rate").AddAfterSelf(new XElement("Amount", Money(Math.Round(Dec(line, "Quantity") * Dec(line, "Rate"), 2))));
					sub += Dec(line, "Amount");
				}
				// SalesTaxTotal is always 0.00 in this stub and BalanceRemaining equals the
				// subtotal, whereas the accounting program adds sales tax from the lines' tax
				// codes.
				SetTotals(ret, new XElement("Subtotal", Money(sub)), new XElement("SalesTaxTotal", "0.00"), new XElement("AppliedAmount", "0.00"),
					new XElement("BalanceRemaining", Money(sub)), new XElement("IsPaid", "false"));
			} else if (type == "Check") {
				SetTotals(ret, new XElement("Amount", Money(ret.Elements("ItemLineRet").Concat(ret.Elements("ExpenseLineRet")).Sum(l => Dec(l, "Amount")))));
			} else if (type == "Deposit") {
				decimal cashBack = ret.Elements().Where(e => e.Name.LocalName.StartsWith("CashBackInfo", StringComparison.Ordinal)).Sum(e => Dec(e, "Amount"));
				SetTotals(ret, new XElement("DepositTotal", Money(ret.Elements("DepositLineRet").Sum(l => Dec(l, "Amount")) - cashBack)));
			}
		}

		// Totals stand before the lines and linked transactions.
		static void SetTotals(XElement ret, params XElement[] totals) {
			foreach (XElement t in totals) ret.Elements(t.Name).Remove();
			XElement first = ret.Elements().FirstOrDefault(e => IsLine(e.Name.LocalName) || e.Name == "LinkedTxn");
			if (first == null) ret.Add(totals);
			else first.AddBeforeSelf(totals);
		}

		static void Void(XElement rec) {
			foreach (XElement line in rec.Elements().Where(e => IsLine(e.Name.LocalName))) line.SetElementValue("Amount", "0.00");
			foreach (XElement cashBack in rec.Elements().Where(e => e.Name.LocalName.StartsWith("CashBackInfo", StringComparison.Ordinal) && e.Element("Amount") != null))
				cashBack.SetElementValue("Amount", "0.00");
			rec.SetElementValue("Memo", "VOID: " + (string)rec.Element("Memo"));
		}

		void Touch(XElement rec, string now) {
			rec.SetElementValue("TimeModified", now);
			rec.SetElementValue("EditSequence", NewSeq());
		}

		string NewId() {
			return (nextId++).ToString("X8", Inv) + "-" + DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString(Inv);
		}

		string NewSeq() {
			return (++nextSeq).ToString(Inv);
		}

		static string Now() {
			return DateTimeOffset.Now.ToString("yyyy-MM-dd'T'HH:mm:sszzz", Inv);
		}

		static decimal Dec(XElement e, string name) {
			decimal d;
			return decimal.TryParse((string)e.Element(name), NumberStyles.Number, Inv, out d) ? d : 0m;
		}

		static string Money(decimal d) {
			return d.ToString("0.00", Inv);
		}
	}
}
