// Stand-in for the platform's web UI (Ixlelin.Framework.UI), not the real library: only the
// members the screen calls, writing one plain HTML page. The pick-list popups (WebBrowser) and the
// field-refresh client script (XDepend, OnBlurEvents) belong to the ERP's web host and are not
// rebuilt: they are kept and not rendered.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// A screen's controller: the host calls OnInit, Process and Render. Process runs the handler
    /// that ZZEventArgs names.
    /// </summary>
    public class BaseAction
    {
        public StreamContext Trans { get; set; }
        public string DbName { get; set; } = "";
        public string ZZEventArgs { get; set; } = "";
        public string ZZVIEW_STATUS_CODE { get; set; } = "";

        public virtual void OnInit(HttpContext objHttpContext) { }
        public virtual void Render(HtmlTextWriter objTextWriter) { }
        public virtual void OnRetrieve(string cDefined_Code) { }
        public virtual void OnDefault() { }
        public virtual void OnAddNew() { }
        public virtual void OnUpdate() { }
        public virtual void OnDelete() { }
        public virtual void OnUserDef(string cAction_Code, string cDefined_Code) { }

        public virtual void Process()
        {
            string[] parts = ZZEventArgs.Split(';');
            switch (parts[0])
            {
                case "DEFAULT": OnDefault(); break;
                case "ADDNEW": OnAddNew(); break;
                case "UPDATE": OnUpdate(); break;
                case "DELETE": OnDelete(); break;
                case "USERDEF": OnUserDef(parts.Length > 1 ? parts[1] : "", parts.Length > 2 ? parts[2] : ""); break;
                default: OnRetrieve(ZZEventArgs); break;
            }
        }
    }

    /// <summary>
    /// The page's status fields. A button's value may carry the event with its status and options
    /// as ARGS/STATUS/OPTS.
    /// </summary>
    public class XStatus
    {
        internal static readonly string[] Events = { "ZZEventArgs", "ZZEventStatus", "ZZEventOpts" };
        private static readonly string[] Fields = Events.Concat(new[] { "ZZEventStage", "ZZLiveBlock", "LOGON_LANG", "ZZVIEW_STATUS_CODE", "ZZVIEW_STAGEU_CODE", "IsPostBack" }).ToArray();
        internal readonly Dictionary<string, string> Values = new Dictionary<string, string>();

        public string this[string key]
        {
            get { string value; return Values.TryGetValue(key, out value) ? value : ""; }
            set { Values[key] = value ?? ""; }
        }

        public void OnInit(HttpContext objHttpContext)
        {
            foreach (string field in Fields) this[field] = ZZGeneral.Field(objHttpContext, field);
            string[] parts = this["ZZEventArgs"].Split(new[] { '/' }, 3);
            for (int i = 1; i < parts.Length; i++) this[Events[i]] = parts[i];
            this["ZZEventArgs"] = parts[0];
        }
    }

    public class WebPanels
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public string this[string cUID_CODE, string cKey]
        {
            get { object value; return Values.TryGetValue(cUID_CODE + "." + cKey, out value) ? value.ToString() : ""; }
            set { Values[cUID_CODE + "." + cKey] = value ?? ""; }
        }

        public VContexts getVContexts(string cUID_CODE, string cKey)
        {
            return VContexts.Parse(this[cUID_CODE, cKey]);
        }

        /// <summary>
        /// Keeps the contexts themselves, so the page writes them as they are when it is rendered.
        /// </summary>
        public void setValue(string cUID_CODE, string cKey, VContexts objValue)
        {
            Values[cUID_CODE + "." + cKey] = objValue;
        }
    }

    public class dbTab : BLogic
    {
        public WebPanels Panels { get; private set; }

        public void Create()
        {
            Panels = new WebPanels();
        }
    }

    public class XOption : BLogic
    {
    }

    /// <summary>
    /// Field dependencies: refreshing fields is the host's client script, so there are none here.
    /// </summary>
    public class XDepend : BLogic
    {
        public List<VContexts> Depends { get; } = new List<VContexts>();

        public void Process()
        {
        }
    }

    /// <summary>
    /// The screen's custom fields, ZZCDF rows in ORDINAL order.
    /// </summary>
    public class ZZCDF : BLogic
    {
        public List<VContexts> ZZCDFS { get; private set; } = new List<VContexts>();

        public void Process()
        {
            ZZCDFS = Rows("SELECT * FROM ZZCDF WHERE UID_CODE = @p0 ORDER BY ORDINAL", UID_CODE);
        }
    }

    public class WebBrowser
    {
        public string UGET_CODE { get; set; } = "";
        public string Data_Viewer { get; set; } = "";
        public string ACTIVE_FIELD { get; set; } = "";
    }

    public class AComponent
    {
        public string Name { get; set; } = "";
        public string Text { get; set; } = "";
        public string Caption { get; set; } = "";
        public string STATUS_CODE { get; set; } = "";
        public int Length { get; set; }
        public int Height { get; set; }
        public int Decimal_Point { get; set; }
        public bool Compulsory { get; set; }
        public int COLSPAN { get; set; } = 1;
        public int ROWSPAN { get; set; } = 1;
        public int Index { get; set; }
        public bool NEW_LINE { get; set; }
        public bool NEW_CELL { get; set; }
        public bool LINE_REVEAL { get; set; }
        public string OnBlurEvents { get; set; } = "";

        internal virtual string Html(bool bEditable)
        {
            return string.Format("<input type=\"{0}\" name=\"{1}\" value=\"{2}\"{3}>", STATUS_CODE == "HIDDEN" ? "hidden" : "text",
                Window.Enc(Name), Window.Enc(Text), bEditable ? "" : " readonly");
        }
    }

    public class WebTextBox : AComponent
    {
        public string UGET_CODE { get; set; } = "";
        public WebBrowser Browser { get; set; }
    }

    public class WebDigitBox : AComponent
    {
    }

    public class WebFloatBox : AComponent
    {
    }

    public class WebDateBox : AComponent
    {
        public string Title { get; set; } = "";
    }

    public class WebHideBox : AComponent
    {
    }

    public class WebMemoBox : AComponent
    {

        internal override string Html(bool bEditable)
        {
            return string.Format("<textarea name=\"{0}\" rows=\"{1}\"{2}>{3}</textarea>", Window.Enc(Name), Height, bEditable ? "" : " readonly", Window.Enc(Text));
        }
    }

    public class WebCheckBox : AComponent
    {
        internal override string Html(bool bEditable)
        {
            return string.Format("<input type=\"checkbox\" name=\"{0}\" value=\"YES\"{1}{2}>", Window.Enc(Name), Text == "YES" ? " checked" : "", bEditable ? "" : " disabled");
        }
    }

    /// <summary>
    /// Text on the page, not posted.
    /// </summary>
    public class WebCaption : AComponent
    {
        internal override string Html(bool bEditable)
        {
            return "<span id=\"" + Window.Enc(Name) + "\">" + Window.Enc(Text) + "</span>";
        }
    }

    public class XForm : BLogic
    {
        internal readonly List<AComponent> Objects = new List<AComponent>();
        internal readonly List<AComponent> AuthObjects = new List<AComponent>();

        public void AddObject(AComponent objComponent)
        {
            Objects.Add(objComponent);
        }

        public void AuthObject(AComponent objComponent)
        {
            AuthObjects.Add(objComponent);
        }

        public void AddXDepend(List<VContexts> objDepends)
        {
        }
    }

    /// <summary>
    /// A select of the lookup columns; Text is the first key until one is chosen.
    /// </summary>
    public class WebOption
    {
        internal readonly List<KeyValuePair<string, string>> Options = new List<KeyValuePair<string, string>>();
        private string _Text;

        public string Name { get; set; } = "";
        public string STATUS_CODE { get; set; } = "";
        public string VIEW_STATUS_CODE { get; set; } = "";
        public string VIEW_STAGEU_CODE { get; set; } = "";

        public string Text
        {
            get { return _Text ?? (Options.Count > 0 ? Options[0].Key : ""); }
            set { _Text = value; }
        }

        public void Add(string cKey, string cLabel)
        {
            Options.Add(new KeyValuePair<string, string>(cKey, cLabel));
        }
    }

    public class WebLookup : BLogic
    {
        public string Name { get; set; } = "Txt_Quick_Lookup";
        public string Text { get; set; } = "";
        public string UGET_CODE { get; set; } = "";
        public WebOption XWebOption { get; set; }
    }

    public class WebBTNS
    {
        internal List<VContexts> Buttons = new List<VContexts>();
    }

    /// <summary>
    /// The ZZBTNS buttons of the listed BTNS_CODEs (of BTN_CLASS_CODE, when one is given); a button
    /// that names a data status shows only with it. BTNS is null when there is none.
    /// </summary>
    public class ZZBTNS : BLogic
    {
        public string BTNS_CODE { get; set; } = "";
        public string BTN_CLASS_CODE { get; set; } = "";
        public string DATA_STATUS_CODE { get; set; } = "";
        public string VIEW_STAGEU_CODE { get; set; } = "";
        public WebBTNS BTNS { get; private set; }

        public void Process()
        {
            List<VContexts> buttons = new List<VContexts>();
            foreach (string code in BTNS_CODE.Split(';').Where(c => c != ""))
            {
                buttons.AddRange(Rows("SELECT * FROM ZZBTNS WHERE BTNS_CODE = @p0 AND (@p1 = '' OR BTN_CLASS_CODE = @p1)"
                    + " AND DATA_STATUS_CODE IN ('', @p2) ORDER BY ORDINAL", code, BTN_CLASS_CODE, DATA_STATUS_CODE));
            }
            BTNS = buttons.Count == 0 ? null : new WebBTNS { Buttons = buttons };
        }
    }

    public class dbToolbar : ZZBTNS
    {
        public string ODTP_STATUS_CODE { get; set; } = "";

        public WebBTNS XWebBTNS
        {
            get { return BTNS; }
        }
    }

    /// <summary>
    /// The order list: query USQL_CODE, PageSize rows of the page in VIEW_STATUS, filtered by
    /// AddXWhereClause, each row with its key token; the row whose token is Pointer_Value is marked.
    /// </summary>
    public class WebCellsPanel : BLogic
    {
        private readonly List<string[]> _Filters = new List<string[]>();
        private ZZQLite _Query;
        private readonly List<string[]> _Rows = new List<string[]>();
        private readonly List<string> _Tokens = new List<string>();
        private bool _More;

        public string ZZMUKI_EDITION { get; set; } = "";
        public string Name { get; set; } = "";
        public string USQL_CODE { get; set; } = "";
        public string STATUS_CODE { get; set; } = "";
        public bool IsRender { get; set; }
        public int PageSize { get; set; }
        public bool WxfLook_Up { get; set; }
        public string VIEW_STATUS_CODE { get; set; } = "";
        public string VIEW_STAGEU_CODE { get; set; } = "";
        public string ZZEventArgs { get; set; } = "";
        public string Pointer_Value { get; set; } = "";
        public VContexts VIEW_STATUS { get; set; } = new VContexts();

        public void OnInit(HttpContext objHttpContext)
        {
            // A page button wins; else the page that the screen's panel entry kept.
            string kept = VContexts.Parse(ZZGeneral.Field(objHttpContext, "ZZPanels." + UID_CODE + ".view_status") ?? "")["Page"];
            VIEW_STATUS["Page"] = ZZGeneral.Field(objHttpContext, Name + ".Page") ?? (kept == "" ? "1" : kept);
        }

        public void AddXWhereClause(string cMode, string cColumns, string cValue)
        {
            _Filters.Add(new[] { cMode, cColumns, cValue });
        }

        public void Process()
        {
            // A search lists its rows from the first page.
            if (ZZEventArgs == "LOOKUP") VIEW_STATUS["Page"] = "1";
            int page = Math.Max(1, VIEW_STATUS.getInteger("Page"));
            ZZSQLStatement statement = new ZZSQLStatement { Trans = Context, UID_CODE = UID_CODE, Restrict = page * PageSize + 1 };
            statement.Process(USQL_CODE);
            _Query = statement.oZZQLite;
            foreach (string[] filter in _Filters) _Query.AddXWhereClause(filter[0], filter[1], filter[2]);
            _Query.Make();

            List<AttributeMapping> columns = _Query.AttributeMappings;
            List<int> keys = Enumerable.Range(0, columns.Count).Where(i => statement.Trans.Columns(columns[i].TableName)[columns[i].ColumnName] > 0).ToList();
            QueryRows rows = new QueryRows(statement.Trans) { CommandText = _Query.SQLStatement };
            rows.Open();
            for (int n = 0; !rows.EOF; n++, rows.MoveNext())
            {
                if (n < (page - 1) * PageSize) continue;
                if (_Rows.Count == PageSize) { _More = true; break; }
                string[] row = columns.Select((m, i) => rows[i]).ToArray();
                _Rows.Add(row);
                _Tokens.Add(string.Join("|", keys.Select(i => ZZGeneral.Base64Encoder(columns[i].ColumnName + "=" + row[i]))));
            }
            rows.Close();
        }

        internal void Render(TextWriter w, ZZCaptions objCaptions)
        {
            if (_Query == null) return;
            w.Write("<table class=\"Wxf\"><tr><th></th>");
            foreach (AttributeMapping m in _Query.AttributeMappings) w.Write("<th>" + Window.Enc(objCaptions.Caption(UID_CODE, "lbl_" + m.Name)) + "</th>");
            w.Write("</tr>");
            for (int r = 0; r < _Rows.Count; r++)
            {
                w.Write(_Tokens[r] == Pointer_Value ? "<tr class=\"ZZPointer\">" : "<tr>");
                w.Write("<td><button type=\"submit\" name=\"ZZEventArgs\" value=\"PICKUP/VIEW/" + Window.Enc(_Tokens[r]) + "\">&gt;</button></td>");
                foreach (string value in _Rows[r]) w.Write("<td>" + Window.Enc(value) + "</td>");
                w.Write("</tr>");
            }
            w.Write("</table>");
            int page = Math.Max(1, VIEW_STATUS.getInteger("Page"));
            if (page > 1) w.Write("<button type=\"submit\" name=\"" + Window.Enc(Name) + ".Page\" value=\"" + (page - 1) + "\">&lt;&lt;</button>");
            if (_More) w.Write("<button type=\"submit\" name=\"" + Window.Enc(Name) + ".Page\" value=\"" + (page + 1) + "\">&gt;&gt;</button>");
        }
    }

    /// <summary>
    /// The page: fills the form, the lookup and the panels from the request, and writes them back
    /// as one HTML form with the messages, the toolbars and the list.
    /// </summary>
    public class Window : BLogic
    {
        private readonly List<WebBTNS> _ToolBars = new List<WebBTNS>();
        private WebPanels _Panels = new WebPanels();
        private WebLookup _Lookup;
        private XForm _Form;
        private WebCellsPanel _WxfPanel;

        public string LOGON_LANG { get; set; } = "";
        public string VIEW_STATUS_CODE { get; set; } = "";
        public string VIEW_STAGEU_CODE { get; set; } = "";
        public string Template { get; set; } = "";
        public XStatus WindowsStatus { get; set; } = new XStatus();
        public List<LogisticException> Exceptions { get; set; } = new List<LogisticException>();

        public void AddPanels(WebPanels objPanels) { _Panels = objPanels; }
        public void AddLookUp(WebLookup objLookup) { _Lookup = objLookup; }
        public void AddWebForm(XForm objForm) { _Form = objForm; }
        public void AddWxfPanel(WebCellsPanel objPanel) { _WxfPanel = objPanel; }

        public void AddToolBar(WebBTNS objBTNS)
        {
            if (objBTNS != null) _ToolBars.Add(objBTNS);
        }

        public void OnInit(HttpContext objHttpContext)
        {
            foreach (AComponent component in _Form.Objects.Where(c => !(c is WebCaption)))
            {
                component.Text = ZZGeneral.Field(objHttpContext, component.Name) ?? component.Text;
            }
            _Lookup.Text = ZZGeneral.Field(objHttpContext, _Lookup.Name) ?? _Lookup.Text;
            _Lookup.XWebOption.Text = ZZGeneral.Field(objHttpContext, _Lookup.XWebOption.Name) ?? _Lookup.XWebOption.Text;
            foreach (string key in objHttpContext.Request.QueryString.AllKeys.Where(k => k != null && k.StartsWith("ZZPanels.")))
            {
                _Panels.Values[key.Substring("ZZPanels.".Length)] = ZZGeneral.Field(objHttpContext, key);
            }
        }

        public void Render(HtmlTextWriter objTextWriter)
        {
            ZZCaptions captions = new ZZCaptions { Trans = Trans, DbName = DbName };
            captions.LoadCaption();
            string status = VIEW_STATUS_CODE == "" ? "VIEW" : VIEW_STATUS_CODE;

            // The event of this request is done: each button posts its own.
            foreach (string field in XStatus.Events) WindowsStatus[field] = "";
            WindowsStatus["IsPostBack"] = "1";
            string hidden = string.Concat(WindowsStatus.Values.Select(v => Hidden(v.Key, v.Value)))
                + string.Concat(_Panels.Values.Select(v => Hidden("ZZPanels." + v.Key, v.Value.ToString())));

            TextWriter w = objTextWriter;
            w.Write("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + Enc(UID_CODE) + "</title></head><body>");
            // New posts none of the entry fields: its button belongs to this form of status fields.
            w.Write("<form id=\"ZZBlank\" method=\"post\">" + hidden + "</form>");
            w.Write("<form method=\"post\">" + hidden);
            foreach (LogisticException e in Exceptions)
            {
                w.Write("<p class=\"ZZException\">" + Enc(captions.Caption(e.Logistic)) + " " + Enc(e.Name) + " " + Enc(e.Refx) + "</p>");
            }
            foreach (WebBTNS toolbar in _ToolBars)
            {
                w.Write("<div class=\"ZZToolBar\">");
                foreach (VContexts b in toolbar.Buttons.Where(b => b["VIEW_STATUS_CODE"] == "" || Listed(b["VIEW_STATUS_CODE"], status)))
                {
                    w.Write("<button type=\"submit\" name=\"ZZEventArgs\" value=\"" + Enc(b["EVENT_ARGS"] + "/" + b["EVENT_STATUS"]) + "\""
                        + (b["EVENT_ARGS"] == "DEFAULT" ? " form=\"ZZBlank\"" : "") + ">" + Enc(captions.Caption(b["LABEL_ID"])) + "</button>");
                }
                w.Write("</div>");
            }

            WebOption option = _Lookup.XWebOption;
            w.Write("<div class=\"ZZLookup\">");
            if (option.STATUS_CODE == "HIDDEN")
            {
                w.Write(Hidden(option.Name, option.Text));
            }
            else
            {
                w.Write("<select name=\"" + Enc(option.Name) + "\">");
                foreach (KeyValuePair<string, string> o in option.Options)
                {
                    w.Write("<option value=\"" + Enc(o.Key) + "\"" + (o.Key == option.Text ? " selected" : "") + ">" + Enc(o.Value) + "</option>");
                }
                w.Write("</select>");
            }
            w.Write("<input type=\"text\" name=\"" + Enc(_Lookup.Name) + "\" value=\"" + Enc(_Lookup.Text) + "\"></div>");

            w.Write("<table class=\"ZZForm\"><tr>");
            foreach (AComponent c in _Form.Objects.OrderBy(c => c.Index).Concat(_Form.AuthObjects))
            {
                if (c.STATUS_CODE == "HIDDEN")
                {
                    w.Write(c.Html(false));
                    continue;
                }
                if (c.NEW_LINE) w.Write("</tr><tr>");
                w.Write("<td><label>" + Enc(c.Caption) + (c.Compulsory ? " *" : "") + "</label></td><td colspan=\"" + c.COLSPAN + "\">"
                    + c.Html(Listed(c.STATUS_CODE, status)) + "</td>");
            }
            w.Write("</tr></table>");
            if (_WxfPanel != null) _WxfPanel.Render(w, captions);
            w.Write("</form></body></html>");
        }

        internal static string Enc(string cText)
        {
            return HttpUtility.HtmlEncode(cText ?? "");
        }

        private static string Hidden(string cName, string cValue)
        {
            return "<input type=\"hidden\" name=\"" + Enc(cName) + "\" value=\"" + Enc(cValue) + "\">";
        }

        private static bool Listed(string cList, string cStatus)
        {
            return cList.Split(',').Contains(cStatus);
        }
    }
}
