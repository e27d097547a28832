-- GHS label database (SQLite). Texts that depend on the label language are kept per LanguageId.
CREATE TABLE Language (
  LanguageId INTEGER PRIMARY KEY,
  Name TEXT NOT NULL
);
CREATE TABLE SignalWord (
  SignalWordId INTEGER PRIMARY KEY,
  Severity INTEGER NOT NULL
);
CREATE TABLE SignalWordText (
  SignalWordId INTEGER NOT NULL REFERENCES SignalWord(SignalWordId),
  LanguageId INTEGER NOT NULL REFERENCES Language(LanguageId),
  Text TEXT NOT NULL,
  PRIMARY KEY (SignalWordId, LanguageId)
);
CREATE TABLE HazardStatement (
  Code TEXT PRIMARY KEY
);
CREATE TABLE HazardStatementText (
  Code TEXT NOT NULL REFERENCES HazardStatement(Code),
  LanguageId INTEGER NOT NULL REFERENCES Language(LanguageId),
  Statement TEXT NOT NULL,
  PRIMARY KEY (Code, LanguageId)
);
CREATE TABLE PrecautionaryStatement (
  Code TEXT PRIMARY KEY
);
CREATE TABLE PrecautionaryStatementText (
  Code TEXT NOT NULL REFERENCES PrecautionaryStatement(Code),
  LanguageId INTEGER NOT NULL REFERENCES Language(LanguageId),
  Statement TEXT NOT NULL,
  PRIMARY KEY (Code, LanguageId)
);
-- ViewSvg: full colour pictogram; PrintSvg: the pictogram for labels with a pre-printed border.
CREATE TABLE HazardSymbol (
  Name TEXT PRIMARY KEY,
  SortOrder INTEGER NOT NULL,
  ViewSvg TEXT NOT NULL,
  PrintSvg TEXT
);
CREATE TABLE HazardClass (
  Code TEXT PRIMARY KEY,
  Name TEXT NOT NULL
);
CREATE TABLE HazardCategory (
  CategoryId INTEGER PRIMARY KEY,
  ClassCode TEXT NOT NULL REFERENCES HazardClass(Code),
  Name TEXT NOT NULL,
  SignalWordId INTEGER REFERENCES SignalWord(SignalWordId),
  SymbolName TEXT REFERENCES HazardSymbol(Name)
);
CREATE TABLE HazardCategoryStatement (
  CategoryId INTEGER NOT NULL REFERENCES HazardCategory(CategoryId),
  Code TEXT NOT NULL REFERENCES HazardStatement(Code),
  PRIMARY KEY (CategoryId, Code)
);
CREATE TABLE CompetentAuthority (
  AuthorityId INTEGER PRIMARY KEY,
  Name TEXT NOT NULL,
  IsDefault INTEGER NOT NULL DEFAULT 0
);
-- ItemType: 'class' (HazardClass.Code), 'statement' (HazardStatement.Code), 'symbol' (HazardSymbol.Name)
CREATE TABLE AuthorityExclusion (
  AuthorityId INTEGER NOT NULL REFERENCES CompetentAuthority(AuthorityId),
  ItemType TEXT NOT NULL,
  ItemKey TEXT NOT NULL,
  PRIMARY KEY (AuthorityId, ItemType, ItemKey)
);
CREATE TABLE Supplier (
  SupplierId INTEGER PRIMARY KEY AUTOINCREMENT,
  Name TEXT NOT NULL,
  Address1 TEXT, Address2 TEXT, City TEXT, State TEXT, PostalCode TEXT, Country TEXT,
  Telephone TEXT, Fax TEXT, EmergencyPhone TEXT
);
CREATE TABLE Product (
  ProductId INTEGER PRIMARY KEY AUTOINCREMENT,
  ProductName TEXT NOT NULL,
  UNNumber TEXT, CASNumber TEXT, ECNumber TEXT,
  SupplierId INTEGER REFERENCES Supplier(SupplierId),
  SignalWordId INTEGER REFERENCES SignalWord(SignalWordId),
  Advanced INTEGER NOT NULL DEFAULT 0
);
CREATE TABLE ProductText (
  ProductId INTEGER NOT NULL REFERENCES Product(ProductId),
  LanguageId INTEGER NOT NULL REFERENCES Language(LanguageId),
  PrecautionaryMeasures TEXT, SupplementalInformation TEXT, FirstAidMeasures TEXT, FireFightingMeasures TEXT,
  PRIMARY KEY (ProductId, LanguageId)
);
CREATE TABLE ProductHazardCategory (
  ProductId INTEGER NOT NULL REFERENCES Product(ProductId),
  CategoryId INTEGER NOT NULL REFERENCES HazardCategory(CategoryId),
  PRIMARY KEY (ProductId, CategoryId)
);
-- StatementData fills the statement's <placeholders> by position: "<value1><value2>".
CREATE TABLE ProductHazardStatement (
  ProductId INTEGER NOT NULL REFERENCES Product(ProductId),
  Code TEXT NOT NULL REFERENCES HazardStatement(Code),
  StatementData TEXT,
  SortOrder INTEGER NOT NULL,
  PRIMARY KEY (ProductId, Code)
);
CREATE TABLE ProductHazardSymbol (
  ProductId INTEGER NOT NULL REFERENCES Product(ProductId),
  SymbolName TEXT NOT NULL REFERENCES HazardSymbol(Name),
  SortOrder INTEGER NOT NULL,
  PRIMARY KEY (ProductId, SymbolName)
);
-- Fixed label texts: header captions ("<ControlName>Text"), prefixes and the disclaimer.
CREATE TABLE Strings (
  LanguageId INTEGER NOT NULL REFERENCES Language(LanguageId),
  StringName TEXT NOT NULL,
  Text TEXT NOT NULL,
  PRIMARY KEY (LanguageId, StringName)
);
