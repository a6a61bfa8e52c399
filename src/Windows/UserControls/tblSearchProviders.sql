-- Table of search providers that SearchManager and SearchItem read and write (Access / Jet SQL).
CREATE TABLE [tblSearchProviders] (
  [name] TEXT(255) NOT NULL PRIMARY KEY,
  [url] TEXT(255),
  [visible] YESNO,
  [processhandler] TEXT(50),
  [default] YESNO,
  [icon] TEXT(255),
  [order] INTEGER
);
