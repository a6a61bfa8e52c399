/*
 * Holds one search provider's name, URL template, icon, order, visibility and handler, fills the
 * template with a query, and writes the provider to the tblSearchProviders table over OleDb.
 * UrlString chooses how to encode the query from Handler and substitutes it for the template's {0}
 * placeholder. SaveToDb updates the row whose name matches Name, and Add inserts a new row. Both
 * cast the connection to OleDbConnection and need it already open, since ExecuteNonQuery fails on
 * a closed connection.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace Veltevik.Windows.UserControls
{
    public class SearchItem
    {
        private string m_sname;
        private string m_surl;
        private string m_icon;
        private int m_order;
        private bool m_bvisible;
        private bool _default = false;
        private SearchManager.ProcessHandler m_handler;
        private int _index = -1;

        public SearchItem(string p_sname, string p_surl
            , bool p_bvisible, bool dflt, SearchManager.ProcessHandler p_handler, string icon, int order, int index)
        {
            m_sname = p_sname;
            m_surl = p_surl;
            m_bvisible = p_bvisible;
            m_handler = p_handler;
            m_icon = icon;
            m_order = order;
            _default = dflt;
            _index = index;
        }

        public string Name
        {
            get
            {
                return m_sname;
            }
        }

        public string Url
        {
            get
            {
                return m_surl;
            }
            set
            {
                m_surl = value;
            }
        }

        public string Icon
        {
            get
            {
                return m_icon;
            }
        }

        public bool Default
        {
            get
            {
                return _default;
            }
            set
            {
                _default = value;
            }
        }

        public int Index
        {
            get
            {
                return _index;
            }
            set
            {
                _index = value;
            }
        }

        public int Order
        {
            get
            {
                return m_order;
            }
            set
            {
                m_order = value;
            }
        }

        public bool Visible
        {
            get
            {
                // A default item always reads as visible, even when its stored flag is false. The
                // setter changes only that stored flag, and both SQL commands write the flag
                // rather than this property.
                return m_bvisible || _default;
            }
            set
            {
                m_bvisible = value;
            }
        }

        public SearchManager.ProcessHandler Handler
        {
            get
            {
                return m_handler;
            }
        }

        public string UrlString(string p_sQuery)
        {
            switch (Handler)
            {
                case SearchManager.ProcessHandler.eBay:
                    // Spaces become hyphens before encoding, so "red shoe" is inserted as
                    // "red-shoe". A null query throws at Replace, and a template with malformed
                    // braces makes string.Format throw FormatException.
                    return string.Format(Url, System.Web.HttpUtility.UrlEncode(p_sQuery.Replace(' ', '-')));
                case SearchManager.ProcessHandler.Default:
                    return string.Format(Url, System.Web.HttpUtility.UrlEncode(p_sQuery));
                case SearchManager.ProcessHandler.Spacer:
                    // Spacer decodes instead of encoding, so the query is inserted as plain text.
                    return string.Format(Url, System.Web.HttpUtility.UrlDecode(p_sQuery));
                default:
                    return string.Format(Url, System.Web.HttpUtility.UrlEncode(p_sQuery));

            }
        }

        public override string ToString()
        {
            return this.Name + "             ";
        }

        public void SaveToDb(IDbConnection p_SourceConnection)
        {
            OleDbConnection cnn = (OleDbConnection)p_SourceConnection;
            OleDbCommand cmd = cnn.CreateCommand();

            cmd.CommandText = this.SaveCommand;
            // OleDb binds '?' placeholders by position, not by name, so url must be added before
            // name to match SaveCommand. Null values are sent as empty strings.
            cmd.Parameters.AddWithValue("@url", this.Url == null ? "" : this.Url);
            cmd.Parameters.AddWithValue("@name", this.Name == null ? "" : this.Name);
            cmd.ExecuteNonQuery();
        }

        public void Add(IDbConnection p_SourceConnection)
        {
            OleDbConnection cnn = (OleDbConnection)p_SourceConnection;
            OleDbCommand cmd = cnn.CreateCommand();

            cmd.CommandText = this.InsertCommand;
            cmd.Parameters.AddWithValue("@name", this.Name == null ? "" : this.Name);
            cmd.Parameters.AddWithValue("@url", this.Url == null ? "" : this.Url);
            // A null icon is stored as an empty string, as are a null name and a null url.
            cmd.Parameters.AddWithValue("@icon", this.Icon == null ? "" : this.Icon);
            cmd.ExecuteNonQuery();
        }


        private string InsertCommand
        {
            get
            {
                // The stored visible flag, Default and Order are written into the SQL as literals,
                // and Handler as its enum name in double quotes. Only name, url and icon are bound,
                // in that order.
                return "Insert Into tblSearchProviders ([name], [url], [visible], [processhandler], [default], [icon], [order])" +
                    "Values (?, ?, " + this.m_bvisible + ", \"" + this.Handler + "\", " + this.Default + ", ?, " + this.Order + ")";
            }
        }

        protected string SaveCommand
        {
            get
            {
                // The bools are concatenated into the SQL as their .NET text, True or False. Any
                // Order below 1 is saved as 10, so an Order of 0 writes [order]=10. InsertCommand
                // writes Order unchanged. The update matches on name alone, so every row with that
                // name is changed.
                return "Update tblSearchProviders set url=?, visible=" + this.m_bvisible + ", [default]=" + this.Default + ", [order]=" + (this.Order < 1 ? 10 : this.Order)
                    + " Where name=?";
            }
        }

    }
}
