using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// Base of every record: the field table[0..fieldCount-1] built by buildFields(), the request for an action
    /// (buildRequest), the connection to the accounting program (each request document is POSTed to the URL
    /// in the connection string), the response handling and the owner's events.
    /// </summary>
    internal class Record : IConnectionMode, IDisposable
    {
        internal Field[] table;
        internal int fieldCount;
        internal object component;
        private readonly IRecordEvents events;
        internal bool loading;
        /// <summary>
        /// The action being written: 0 Add, 1 Mod, 2 export.
        /// </summary>
        internal int action;
        private string connectionString = "";
        private string version = "1.1";
        private string requestId = "";
        private string response = "";
        private string openFile = "";
        private int mode;
        private bool open;
        private int timeout = 60;
        private readonly List<KeyValuePair<string, string>> customFields = new List<KeyValuePair<string, string>>();
        private bool customFieldsChanged;
        private readonly Dictionary<string, string> exported = new Dictionary<string, string>();
        internal Record(object context)
        {
            events = context as IRecordEvents;
        }
        /// <summary>
        /// The record type, from which the request names are made ("Customer" gives CustomerAddRq).
        /// </summary>
        internal virtual JavaString recordType()
        {
            return JavaString.of("");
        }
        protected internal virtual void buildFields()
        {
            table = new Field[0];
            fieldCount = 0;
        }
        /// <summary>
        /// Checks the record before a request for the action is written.
        /// </summary>
        protected internal virtual void check(int action)
        {
        }
        /// <summary>
        /// Usage of a field whose usage code is 3, for the action: 0 sent, 1 sent when set.
        /// </summary>
        protected internal virtual int usageFor(int field, int action)
        {
            throw new CodedException(904, JavaString.of("Internal error: Unknown usage for field " + field));
        }
        internal virtual int expensesIndex()
        {
            return -1;
        }
        internal virtual int itemsIndex()
        {
            return -1;
        }
        /// <summary>
        /// The element that identifies a record of this kind: ListID, or TxnID for transactions.
        /// </summary>
        internal virtual string idElement()
        {
            return "ListID";
        }
        /// <summary>
        /// Options a query of this kind carries after its filter.
        /// </summary>
        internal virtual string queryOptions()
        {
            return "";
        }
        /// <summary>
        /// True when any field differs from its default.
        /// </summary>
        internal bool differsFromDefault()
        {
            return fields().Any(f => f.differsFromDefault());
        }
        private IEnumerable<Field> fields()
        {
            return table.Take(fieldCount).Where(f => f != null);
        }
        internal string versionText()
        {
            return version;
        }
        private static double versionNumber(string text)
        {
            double number;
            double.TryParse(text.TrimStart("ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToCharArray()), NumberStyles.Float, CultureInfo.InvariantCulture, out number);
            return number;
        }
        private bool supported(Field field)
        {
            return field.minimumVersion == null || versionNumber(version) >= versionNumber(JavaString.toText(field.minimumVersion));
        }
        private string openTag(string name)
        {
            return "<" + name + (requestId.Length > 0 ? " requestID=\"" + JavaString.toText(XmlText.escape(JavaString.of(requestId))) + "\"" : "") + ">";
        }
        /// <summary>
        /// The request aggregate for an Add (0) or a Mod (1): the fields in table order, each
        /// according to its usage for the action and the qbXML version.
        /// </summary>
        protected internal virtual JavaString buildRequest(int action)
        {
            check(action);
            this.action = action;
            string name = JavaString.toText(recordType()) + (action == 0 ? "Add" : "Mod");
            StringBuilder body = new StringBuilder();
            for (int i = 0; i < fieldCount; i++)
            {
                Field field = table[i];
                if (field == null || !supported(field))
                {
                    continue;
                }
                int use = field.usage[action];
                if (use == 3)
                {
                    use = usageFor(i, action);
                }
                if (use == 0 || (use == 1 && (action == 0 ? field.differsFromDefault() : field.isAssigned())))
                {
                    body.Append(JavaString.toText(field.toXml()));
                }
            }
            if (action == 0 || customFieldsChanged)
            {
                body.Append(customFieldsXml("DataExt"));
            }
            return JavaString.of(openTag(name + "Rq") + "<" + name + ">" + body + "</" + name + "></" + name + "Rq>");
        }
        private string customFieldsXml(string element)
        {
            return string.Concat(customFields.Select(f => "<" + element + ">" + XmlText.element("DataExtName", f.Key) + XmlText.element("DataExtValue", f.Value) + "</" + element + ">"));
        }
        /// <summary>
        /// Fills the fields from a Ret element: the table is built afresh and each field reads its
        /// element. Imported values count as set by the caller.
        /// </summary>
        internal void load(XElement ret, bool imported)
        {
            buildFields();
            loading = true;
            try
            {
                foreach (Field field in fields())
                {
                    field.read(ret);
                }
            }
            finally
            {
                loading = false;
            }
            customFields.Clear();
            foreach (XElement ext in ret.Elements().Where(e => e.Name == "DataExtRet" || e.Name == "DataExt"))
            {
                customFields.Add(new KeyValuePair<string, string>((string)ext.Element("DataExtName") ?? "", (string)ext.Element("DataExtValue") ?? ""));
            }
            customFieldsChanged = imported && customFields.Count > 0;
            foreach (Field field in fields().Where(f => imported && f.differsFromDefault()))
            {
                field.setAssigned(true);
            }
        }
        private void status(string message)
        {
            if (events != null)
            {
                events.onStatus(JavaString.of(message));
            }
        }
        /// <summary>
        /// Reports an error to the owner's OnError and gives the exception to throw.
        /// </summary>
        private CodedException fail(int code, string message)
        {
            if (events != null)
            {
                events.onError(code, JavaString.of(message));
            }
            return new CodedException(code, JavaString.of(message));
        }
        /// <summary>
        /// Reads a response (a whole document or one ...Rs or ...Ret of it): an Error, or a query
        /// that found nothing (status 1), is raised and thrown; a Warn goes to OnWarning; a Ret of
        /// this record type fills the fields when fill is true. Gives the ...Rs element.
        /// </summary>
        private XElement apply(string text, bool fill)
        {
            XElement root;
            try
            {
                root = XElement.Parse(text);
            }
            catch (XmlException e)
            {
                throw fail(113, "Invalid response: " + e.Message);
            }
            XElement rs = root.DescendantsAndSelf().FirstOrDefault(e => e.Attribute("statusCode") != null);
            if (rs != null)
            {
                int code;
                int.TryParse((string)rs.Attribute("statusCode"), out code);
                string severity = (string)rs.Attribute("statusSeverity") ?? "";
                string message = (string)rs.Attribute("statusMessage") ?? "";
                if (severity == "Error" || code == 1)
                {
                    throw fail(code, message);
                }
                if (severity == "Warn" && events != null)
                {
                    events.onWarning(code, JavaString.of(message));
                }
            }
            XElement ret = root.DescendantsAndSelf(JavaString.toText(recordType()) + "Ret").FirstOrDefault();
            if (fill && ret != null)
            {
                load(ret, false);
            }
            return rs;
        }
        private string setting(string name)
        {
            foreach (string pair in connectionString.Split(';'))
            {
                int equals = pair.IndexOf('=');
                if (equals > 0 && pair.Substring(0, equals).Trim().Equals(name, StringComparison.OrdinalIgnoreCase))
                {
                    return pair.Substring(equals + 1).Trim();
                }
            }
            return "";
        }
        private string url()
        {
            string address = setting("URL");
            if (address.Length == 0)
            {
                throw fail(110, "No URL in QBConnectionString.");
            }
            return address;
        }
        /// <summary>
        /// Sends one request aggregate in a qbXML document and gives the response document.
        /// </summary>
        private string post(string request)
        {
            string address = url();
            string document = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<?qbxml version=\"" + version + "\"?>\r\n<QBXML><QBXMLMsgsRq onError=\"stopOnError\">" + request + "</QBXMLMsgsRq></QBXML>";
            status(open ? "Sending request" : "Connecting to " + address);
            try
            {
                HttpWebRequest http = (HttpWebRequest)WebRequest.Create(address);
                http.Method = "POST";
                http.ContentType = "text/xml; charset=utf-8";
                http.Timeout = timeout * 1000;
                byte[] body = Encoding.UTF8.GetBytes(document);
                using (Stream stream = http.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
                using (WebResponse answer = http.GetResponse())
                using (StreamReader reader = new StreamReader(answer.GetResponseStream(), Encoding.UTF8))
                {
                    string text = reader.ReadToEnd();
                    status("Response received");
                    return text;
                }
            }
            catch (Exception e) when (e is WebException || e is UriFormatException || e is NotSupportedException || e is IOException)
            {
                throw fail(112, "Connection error: " + e.Message);
            }
        }
        private XElement send(string request, bool fill)
        {
            response = post(request);
            return apply(response, fill);
        }
        private string query(string filter)
        {
            string name = JavaString.toText(recordType()) + "QueryRq";
            return openTag(name) + filter + queryOptions() + "</" + name + ">";
        }
        /// <summary>
        /// Add: sends the Add request; the record's Ret fills the fields.
        /// </summary>
        internal void add()
        {
            send(JavaString.toText(buildRequest(0)), true);
        }
        internal void update()
        {
            send(JavaString.toText(buildRequest(1)), true);
        }
        /// <summary>
        /// Delete: a ListDel or TxnDel request for the record's id (field 0).
        /// </summary>
        internal void delete()
        {
            string id = fieldCount > 0 ? JavaString.toText(table[0].valueText()) : "";
            if (id.Length == 0)
            {
                throw new CodedException(111);
            }
            string kind = idElement() == "TxnID" ? "TxnDel" : "ListDel";
            send(openTag(kind + "Rq") + XmlText.element(kind + "Type", JavaString.toText(recordType())) + XmlText.element(idElement(), id) + "</" + kind + "Rq>", false);
        }
        /// <summary>
        /// Cancel of a transaction: a TxnVoid request for its id (field 0). The accounting program
        /// keeps the voided transaction; a Get reads it back.
        /// </summary>
        internal void voidTxn()
        {
            string id = fieldCount > 0 ? JavaString.toText(table[0].valueText()) : "";
            if (id.Length == 0)
            {
                throw new CodedException(111);
            }
            send(openTag("TxnVoidRq") + XmlText.element("TxnVoidType", JavaString.toText(recordType())) + XmlText.element("TxnID", id) + "</TxnVoidRq>", false);
        }
        /// <summary>
        /// Get: a query by id.
        /// </summary>
        internal void get(JavaString id)
        {
            send(query(XmlText.element(idElement(), JavaString.toText(id))), true);
        }
        /// <summary>
        /// GetByName: a query by full name.
        /// </summary>
        internal void getByName(JavaString fullName)
        {
            send(query(XmlText.element("FullName", JavaString.toText(fullName))), true);
        }
        /// <summary>
        /// A query with no filter (a record type with a single record, such as Company).
        /// </summary>
        internal void queryAll()
        {
            send(query(""), true);
        }
        /// <summary>
        /// Reset: every field back to its default, custom fields and the last response cleared.
        /// </summary>
        internal void reset()
        {
            buildFields();
            customFields.Clear();
            customFieldsChanged = false;
            response = "";
        }
        /// <summary>
        /// Opens the connection: the URL is required; the company file is the connection string's
        /// CompanyFile.
        /// </summary>
        internal void openConnection()
        {
            string address = url();
            open = true;
            openFile = setting("CompanyFile");
            status("Connected to " + address);
        }
        internal void closeConnection()
        {
            if (open)
            {
                open = false;
                openFile = "";
                status("Connection closed");
            }
        }
        internal JavaString getOpenCompanyFile()
        {
            return JavaString.of(openFile);
        }
        internal int getConnectionMode()
        {
            return mode;
        }
        void IConnectionMode.setConnectionMode(int value)
        {
            mode = value;
        }
        internal JavaString getConnectionString()
        {
            return JavaString.of(connectionString);
        }
        internal void setConnectionString(JavaString value)
        {
            connectionString = JavaString.toText(value) ?? "";
        }
        internal JavaString getVersion()
        {
            return JavaString.of(version);
        }
        internal void setVersion(JavaString value)
        {
            version = JavaString.toText(value) ?? "";
        }
        internal JavaString getRequestId()
        {
            return JavaString.of(requestId);
        }
        internal void setRequestId(JavaString value)
        {
            requestId = JavaString.toText(value) ?? "";
        }
        internal JavaString getResponse()
        {
            return JavaString.of(response);
        }
        /// <summary>
        /// Loads a saved response back into the fields; an empty text only clears it.
        /// </summary>
        internal void setResponse(JavaString value)
        {
            response = JavaString.toText(value) ?? "";
            if (response.Trim().Length > 0)
            {
                apply(response, true);
            }
        }
        internal JavaString addRequest()
        {
            return buildRequest(0);
        }
        internal JavaString modRequest()
        {
            return buildRequest(1);
        }
        /// <summary>
        /// AXMExport: the fields that differ from their defaults, and the custom fields, as a Ret
        /// element of the record type.
        /// </summary>
        internal JavaString exportXml()
        {
            action = 2;
            string name = JavaString.toText(recordType()) + "Ret";
            return JavaString.of("<" + name + ">" + string.Concat(fields().Where(f => f.differsFromDefault()).Select(f => JavaString.toText(f.toXml()))) + customFieldsXml("DataExtRet") + "</" + name + ">");
        }
        internal void importXml(JavaString xml)
        {
            XElement root;
            try
            {
                root = XElement.Parse(JavaString.toText(xml));
            }
            catch (XmlException e)
            {
                throw new CodedException(113, JavaString.of("Invalid XML: " + e.Message));
            }
            load(root.DescendantsAndSelf(JavaString.toText(recordType()) + "Ret").FirstOrDefault() ?? root, true);
        }
        /// <summary>
        /// WebExport: sends the Add request and keeps the answer under QBRequestId for
        /// CheckRequestStatus; the fields are left as they are.
        /// </summary>
        internal void webExport()
        {
            exported[requestId] = post(JavaString.toText(buildRequest(0)));
        }
        /// <summary>
        /// The status message of the answer kept for a request id.
        /// </summary>
        internal JavaString requestStatus(JavaString id)
        {
            string text;
            if (!exported.TryGetValue(JavaString.toText(id) ?? "", out text))
            {
                throw new CodedException(114, JavaString.of("No request with id \"" + JavaString.toText(id) + "\" was exported."));
            }
            XElement rs = XElement.Parse(text).DescendantsAndSelf().FirstOrDefault(e => e.Attribute("statusCode") != null);
            return JavaString.of(rs == null ? "" : (string)rs.Attribute("statusMessage"));
        }
        internal JavaString getCustomField(JavaString name)
        {
            return JavaString.of(customFields.Where(f => f.Key == JavaString.toText(name)).Select(f => f.Value).FirstOrDefault() ?? "");
        }
        internal void setCustomField(JavaString name, JavaString value)
        {
            customFields.RemoveAll(f => f.Key == JavaString.toText(name));
            customFields.Add(new KeyValuePair<string, string>(JavaString.toText(name), JavaString.toText(value) ?? ""));
            customFieldsChanged = true;
        }
        /// <summary>
        /// Config: "name=value" sets a setting, "name" reads it. The one setting is Timeout
        /// (seconds to wait for the accounting program).
        /// </summary>
        internal JavaString config(JavaString configuration)
        {
            string text = JavaString.toText(configuration) ?? "";
            int equals = text.IndexOf('=');
            string name = (equals < 0 ? text : text.Substring(0, equals)).Trim();
            if (!name.Equals("Timeout", StringComparison.OrdinalIgnoreCase))
            {
                throw new CodedException(115, JavaString.of("Unknown configuration setting: " + name));
            }
            if (equals < 0)
            {
                return JavaString.of(timeout.ToString(CultureInfo.InvariantCulture));
            }
            if (!int.TryParse(text.Substring(equals + 1).Trim(), out timeout) || timeout <= 0)
            {
                timeout = 60;
                throw new CodedException(103);
            }
            return JavaString.of("");
        }
        /// <summary>
        /// Whether an exception thrown by an event handler is dropped; it never is.
        /// </summary>
        internal bool dropsHandlerExceptions()
        {
            return false;
        }
        public void Dispose()
        {
            closeConnection();
        }
    }
}
