/*
 * Holds an in-memory list of search providers, loaded from the tblSearchProviders table, and
 * tracks one of them as the default. LoadFromDb fills the list and keeps only the first stored
 * default. SetDefault moves the default flag by name and saves both the old and new default
 * through SaveToDb. Clear creates the list, so both constructors run it before anything else uses
 * the list.
 */
using Veltevik.Windows;

using System;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Veltevik.Windows.UserControls
{
	public class SearchManager
	{
		public enum ProcessHandler
		{
			Default = 0,
			eBay = 1,
			Spacer = 2
		}

		public const string TBL_SEARCHER = "tblSearchProviders";

		private List<SearchItem> m_searchers;
		private SearchItem m_default;
		#region Init
		public SearchManager(OleDbConnection p_SourceConnection)
		{
			Clear();
			LoadFromDb(p_SourceConnection);
		}
		public SearchManager()
		{
			Clear();
		}
		#endregion

		public void Add(SearchItem p_engine)
		{
			m_searchers.Add(p_engine);
		}

		public void SetDefault(string p_sname, IDbConnection p_SourceConnection)
		{
			// Clearing the cached default makes the Default getter rescan the items' flags, so the
			// previously flagged item is the one that gets unflagged and saved.
			m_default = null;
			if (m_searchers.Count > 0)
			{
				foreach (SearchItem it in m_searchers)
				{
					if (it.Name == p_sname)
					{
						if (Default != null)
						{
							Default.Default = false;
							Default.SaveToDb(p_SourceConnection);
						}

						it.Default = true;
						m_default = it;
						it.SaveToDb(p_SourceConnection);
						break;
					}
				}

				// When no name matches, the first item becomes the default in memory only; its
				// flag is neither set nor saved.
				if (m_default == null) { m_default = m_searchers[0]; }
			}
		}

		public SearchItem Default
		{
			get
			{
				// Caches the first item whose Default flag is set; if none is flagged, the getter
				// returns null and rescans on the next call.
				if (m_default == null && m_searchers.Count > 0)
				{
					if (m_searchers == null || m_searchers.Count == 0)
						return null;

					foreach (SearchItem it in m_searchers)
					{
						if (it.Default)
						{
							m_default = it;
							return m_default;
						}
					}
				}

				return m_default;
			}
		}

		public bool Empty
		{
			get
			{
				if (m_searchers != null && m_searchers.Count > 0)
					return false;
				else
					return true;
			}
		}
		public int Count
		{
			get
			{
				if (m_searchers != null)
					return m_searchers.Count;
				else
					return 0;
			}
		}

		public SearchItem this[int index]
		{
			get { return m_searchers[index]; }
		}

		public SearchItem this[string searcherName]
		{
			get
			{
				foreach (SearchItem it in m_searchers)
				{
					// Matching ignores case because both names are upper-cased; the indexer
					// returns null when no item matches.
					if (it.Name.ToUpper().Equals(searcherName.ToUpper()))
						return it;
				}
				return null;
			}
		}

		public void Clear()
		{
			m_searchers = new List<SearchItem>();
			m_default = null;
		}

		public SearchItem GetFirstVisible()
		{
			if (m_searchers.Count > 0)
				foreach (SearchItem it in m_searchers)
				{ if (it.Visible) return it; }

			return null;
		}

		public void LoadFromDb(OleDbConnection connection)
		{
			OleDbCommand command = connection.CreateCommand();
			// Rows come back sorted by the order column, so x numbers each item by its position in
			// that sorted result.
			command.CommandText = string.Format("select * from {0} order by [order]", TBL_SEARCHER);
			OleDbDataAdapter da = new OleDbDataAdapter(command);
			DataTable dt = new DataTable();
			da.Fill(dt);
			int x = 0;
			if (dt.Rows.Count > 0)
			{
				foreach (DataRow dr in dt.Rows)
				{
					string name = (string)dr["name"];
					string url = dr["url"] != DBNull.Value ? (string)dr["url"] : string.Empty;
					bool visible = (bool)dr["visible"];
					bool isDefault = (bool)dr["default"];
					string icon = dr["icon"] != DBNull.Value ? (string)dr["icon"] : string.Empty;
					int order = (int)dr["order"];
					ProcessHandler handler = ProcessHandler.Default;
					// The stored text is matched against the enum's member names; a missing or
					// unknown value falls back to ProcessHandler.Default.
					if (dr["processHandler"] != DBNull.Value && Enum.IsDefined(typeof(ProcessHandler), dr["processHandler"].ToString()))
						handler = (ProcessHandler)Enum.Parse(typeof(ProcessHandler), dr["processHandler"].ToString());

					SearchItem item = new SearchItem(name, url, visible, isDefault, handler, icon, order, x++);
					m_searchers.Add(item);
					// The first row flagged as default wins; any later flagged row is unflagged
					// and saved through SaveToDb.
					if (m_default == null && isDefault != false)
						m_default = item;
					else if (isDefault)
					{
						item.Default = false;
						item.SaveToDb(connection);
					}
				}
			}
		}

	}
}
