/*
 * Builds and evolves the portal's SQL Server schema and seed data as a series of DbUpdateBase
 * subclasses. Each one overrides Run to pass T-SQL to Execute and gives a LogMessage describing
 * the step. Later steps depend on objects made by earlier ones, such as the CX_SearchData index,
 * the CmsSection names and the TourCategoryOrder table, so they only work when applied in numeric
 * order. The two full-text steps commit the current Transaction and open a new one on Connection
 * around their statement, and they leave a live transaction in Transaction afterwards.
 */
using System;
using System.Linq;
using Fentevan.Data.DbUpdates;

namespace Flow.WebPortal.DbUpdates {
/// <summary>
/// Creates the base tables. Where a table has a SortOrder, its primary key is declared nonclustered
/// so that the table's one clustered index can be placed on the ordering columns instead.
/// </summary>
internal class DbUpdate1 : Fentevan.Data.DbUpdates.DbUpdateBase {

	public override string LogMessage { get { return "Most of the tables"; } }
	
	protected override void Run() {
		// TourInfo and TourMapInfo use TourID as both primary key and foreign key, so each Tour
		// has at most one row in each. Image has three nullable owner references (group, tour,
		// page), and none of them is required. The unique clustered index on SearchData.ID is a
		// unique, single-column, non-null index, which lets it serve as the full-text key index
		// named by DbUpdate3.
		Execute(@"
create table Location(
	ID uniqueidentifier not null primary key,
	Name nvarchar(100) not null unique,
);

create table Duration(
	ID uniqueidentifier not null primary key nonclustered,
	Name nvarchar(100) not null unique,
	SortOrder int not null,
);
create clustered index CX_Duration on Duration(SortOrder);

create table Marker(
	ID uniqueidentifier not null primary key,
);

create table Category(
	ID uniqueidentifier not null primary key nonclustered,
	DisplayName nvarchar(100) not null,
	SortOrder int not null,
);
create clustered index CX_Category on Category(SortOrder);

create table TourGroup(
	ID uniqueidentifier not null primary key,
	InternalName nvarchar(100) not null,
	InternalNotes nvarchar(500) null,
	Description nvarchar(max) not null,
);

create table Tour(
	ID uniqueidentifier not null primary key nonclustered,
	TourGroupID uniqueidentifier not null references TourGroup(ID),
	Code nvarchar(20) not null unique,
	DisplayName nvarchar(100) not null,
	Summary nvarchar(500) not null,
	SortOrder int not null,
	MetaDescription nvarchar(500) null,
	IsFeatured bit not null,
	TimeModified datetime not null,
);
create clustered index CX_Tour on Tour(TourGroupID, SortOrder);

create table TourInfo(
	TourID uniqueidentifier not null primary key references Tour(ID),
	Price decimal not null,
	PricePromotion nvarchar(100) null,
	DepartureTime nvarchar(20) null,
	FinishTime nvarchar(20) null,
	FareInclusion nvarchar(50) null,
	Description nvarchar(max) not null,
	DurationID uniqueidentifier not null references Duration(ID),
	DepartureLocationID uniqueidentifier not null references Location(ID),
);

create table TourMapInfo(
	TourID uniqueidentifier not null primary key references Tour(ID),
	RouteData nvarchar(max) not null,
);

create table TourDestination(
	TourID uniqueidentifier not null references Tour(ID),
	DestinationID uniqueidentifier not null references Location(ID),
	primary key(TourID, DestinationID),
);

create table MapPoint(
	ID uniqueidentifier not null primary key nonclustered,
	TourGroupID uniqueidentifier not null references TourGroup(ID),
	DisplayName nvarchar(100) not null,
	InternalName nvarchar(100) null,
	SortOrder int not null,
	IsHighlight bit not null,
	Description nvarchar(max) null,
	MarkerID uniqueidentifier null references Marker(ID),
);
create clustered index CX_MapPoint on MapPoint(TourGroupID, SortOrder);

create table CmsSection(
	ID uniqueidentifier not null primary key,
	InternalName nvarchar(100) not null unique,
);

create table CmsPage(
	ID uniqueidentifier not null primary key nonclustered,
	CmsSectionID uniqueidentifier null references CmsSection(ID),
	UrlName nvarchar(100) not null,
	Title nvarchar(100) not null,
	Body1 nvarchar(max) null,
	Body2 nvarchar(max) null,
	PromoPane nvarchar(max) null,
	IsLanding bit not null,
	IsSpecial bit not null,
	MetaDescription nvarchar(max) null,
	SortOrder int not null,
	TimeModified datetime not null,
);
create index CX_CmsPage on CmsPage(CmsSectionID, SortOrder);

create table CmsSnippet(
	ID uniqueidentifier not null primary key nonclustered,
	KeyName nvarchar(100) not null unique,
	Body nvarchar(max) not null,
	TimeModified datetime not null,
);
create index CX_CmsSnippet on CmsSnippet(KeyName);

create table FileUpload(
	ID uniqueidentifier not null primary key,
	CmsPageID uniqueidentifier not null references CmsPage(ID),
	Name nvarchar(100) not null,
	Extension nvarchar(20) not null,
	ByteCount int not null,
	TimeUploaded datetime not null,
);

create table Image(
	ID uniqueidentifier not null primary key nonclustered,
	TourGroupID uniqueidentifier null references TourGroup(ID),
	TourID uniqueidentifier null references Tour(ID),
	CmsPageID uniqueidentifier null references CmsPage(ID),
	Caption nvarchar(100) not null,
	SortOrder int not null,
	ImageKey nvarchar(100) null,
	TimeUploaded datetime not null,
);

create table Basket(
	ID uniqueidentifier not null primary key,
	Email nvarchar(100) null unique,
	TimeCreated datetime not null,
	TimeModified datetime not null,
);

create table BasketItem(
	ID uniqueidentifier not null primary key,
	BasketID uniqueidentifier not null references Basket(ID),
	TourID uniqueidentifier not null references Tour(ID),
);

create table Subscription(
	ID uniqueidentifier not null primary key,
	Email nvarchar(100) not null,
	TimeSubscribed datetime not null,
	TimeUnsubscribed datetime null,
);

create table UserLogin(
	ID uniqueidentifier not null primary key,
	Email nvarchar(100) not null unique,
	Password nvarchar(100) not null,
	TimeCreated datetime not null,
	TimeAccessed datetime not null,
);

create table SearchData(
	ID uniqueidentifier not null primary key nonclustered,
	TourID uniqueidentifier null references Tour(ID),
	SearchText nvarchar(max) not null,
);
create unique clustered index CX_SearchData on SearchData(ID);
");
	}
	
}

internal class DbUpdate2 : Fentevan.Data.DbUpdates.DbUpdateBase {

	public override string LogMessage { get { return "Full text search"; } }
	
	/// <summary>
	/// SQL Server does not allow creating a full-text catalog inside a user transaction. The open
	/// transaction is committed first, and a new one is begun and stored back in Transaction so
	/// that it is still there when Run returns.
	/// </summary>
	protected override void Run() {
		//	external messing about
		Transaction.Commit();
		
		Execute(@"
create fulltext catalog elbevel as default;
");
		
		//	external messing about
		Transaction = Connection.BeginTransaction();
	}
	
}

internal class DbUpdate3 : Fentevan.Data.DbUpdates.DbUpdateBase {

	public override string LogMessage { get { return "Full text search"; } }
	
	protected override void Run() {
		//	external messing about
		Transaction.Commit();
		
		// Relies on the catalog from DbUpdate2 being the default and on CX_SearchData from
		// DbUpdate1 as the key index. It runs outside a transaction for the same reason as
		// DbUpdate2.
		Execute(@"
create fulltext index on SearchData(SearchText) key index CX_SearchData;
");
		
		//	external messing about
		Transaction = Connection.BeginTransaction();
	}
	
}

internal class DbUpdate4 : Fentevan.Data.DbUpdates.DbUpdateBase {

	public override string LogMessage { get { return "Host user"; } }
	
	protected override void Run() {
		// Inserts a login row with a fixed ID. Because UserLogin.Email is unique, a second run of
		// this insert would fail.
		Execute(@"
insert UserLogin(ID, Email, Password, TimeCreated, TimeAccessed) values('d9c54419-62c4-4712-807f-2a0dfec9938d', 'host@portal.example', '<HOST_PASSWORD_HASH>', getdate(), getdate());
");
	}
	
}

internal class DbUpdate5 : Fentevan.Data.DbUpdates.DbUpdateBase {

	public override string LogMessage { get { return "Added CmsSections"; } }
	
	protected override void Run() {
		// DbUpdate15 and DbUpdate18 later find these sections by matching InternalName, so those
		// later lookups depend on these exact strings.
		Execute(@"
insert CmsSection(ID, InternalName) values(newid(), 'Tours');
insert CmsSection(ID, InternalName) values(newid(), 'Need to Know');
insert CmsSection(ID, InternalName) values(newid(), 'About Us');
");
	}
	
}

internal class DbUpdate6 : Fentevan.Data.DbUpdates.DbUpdateBase {

	public override string LogMessage { get { return "Tour table links"; } }
	
	protected override void Run() {
		// Link tables for the many-to-many relations. The composite primary key stops the same
		// tour/point or tour/category pair from being stored twice.
		Execute(@"
create table TourMapPoint(
	TourID uniqueidentifier not null references Tour(ID),
	MapPointID uniqueidentifier not null references MapPoint(ID),
	primary key(TourID, MapPointID),
);

create table TourCategory(
	TourID uniqueidentifier not null references Tour(ID),
	CategoryID uniqueidentifier not null references Category(ID),
	primary key(TourID, CategoryID),
);
");
	}
	
}

internal class DbUpdate7 : Fentevan.Data.DbUpdates.DbUpdateBase {

	public override string LogMessage { get { return "Added geocode to MapPoint"; } }
	
	protected override void Run() {
		// The three steps are separate Execute calls. SQL Server compiles a batch before running
		// it, so an update that names a column added in the same batch fails. The columns start
		// nullable, existing rows are set to 0, and only then are the columns made not null, which
		// would fail if any row still held null.
		Execute(@"
alter table MapPoint add Latitude float null;
alter table MapPoint add Longitude float null;
");
		Execute(@"
update MapPoint set Latitude = 0, Longitude = 0;
");
		Execute(@"
alter table MapPoint alter column Latitude float not null;
alter table MapPoint alter column Longitude float not null;
");
	}
	
}

internal class DbUpdate8 : Fentevan.Data.DbUpdates.DbUpdateBase {

	public override string LogMessage { get { return "Some field changes"; } }
	
	protected override void Run() {
		// Widens the two time columns from 20 to 100 characters. The new DurationText and
		// DayNumber columns are nullable, so existing rows need no values.
		Execute(@"
alter table TourInfo alter column DepartureTime nvarchar(100) null;
alter table TourInfo alter column FinishTime nvarchar(100) null;
alter table TourInfo add DurationText nvarchar(100) null;
alter table MapPoint add DayNumber int null;
");
	}
	
}

internal class DbUpdate9 : Fentevan.Data.DbUpdates.DbUpdateBase {

	public override string LogMessage { get { return "add full text search"; } }
	
	protected override void Run() {
		// freetexttable searches every full-text indexed column of SearchData, and its KEY column
		// is matched back to SearchData.ID. The inner join to Tour drops any search rows whose
		// TourID is null. Results come back with their rank, highest first.
		Execute(@"
create procedure [dbo].[FullTextSearchProc]
	@SearchTerm nvarchar(200)
as begin
	select t.*, KEY_TBL.Rank from
        dbo.[SearchData] as FT_TBL
    inner join freetexttable(dbo.[SearchData], *, @SearchTerm)
        as KEY_TBL
        on FT_TBL.ID = KEY_TBL.[KEY]
	inner join Tour t on t.ID = FT_TBL.TourID
        order by key_tbl.rank desc
end
");
	}
	
}

internal class DbUpdate12 : Fentevan.Data.DbUpdates.DbUpdateBase {

	public override string LogMessage { get { return "Make caption nullable and add related tours"; } }
	
	protected override void Run() {
		// Each DDL statement runs as its own batch. The two foreign keys together require both
		// ParentTourID and RelatedTourID to name existing tours.
		Execute(@"alter table image alter column caption nvarchar(100) null");
		Execute(@"CREATE TABLE [dbo].[RelatedTours](
	[ParentTourID] [uniqueidentifier] NOT NULL,
	[RelatedTourID] [uniqueidentifier] NOT NULL,
 CONSTRAINT [PK_RelatedTours] PRIMARY KEY CLUSTERED 
(
	[ParentTourID] ASC,
	[RelatedTourID] ASC
)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
) ON [PRIMARY]
");
		Execute(@"ALTER TABLE [dbo].[RelatedTours]  WITH CHECK ADD  CONSTRAINT [FK_RelatedTours_Parent] FOREIGN KEY([RelatedTourID])
REFERENCES [dbo].[Tour] ([ID])
");
		Execute(@"ALTER TABLE [dbo].[RelatedTours] CHECK CONSTRAINT [FK_RelatedTours_Parent]
");
		Execute(@"ALTER TABLE [dbo].[RelatedTours]  WITH CHECK ADD  CONSTRAINT [FK_RelatedTours_Realted] FOREIGN KEY([ParentTourID])
REFERENCES [dbo].[Tour] ([ID])
");
		Execute(@"ALTER TABLE [dbo].[RelatedTours] CHECK CONSTRAINT [FK_RelatedTours_Realted]");
	}
	
}

internal class DbUpdate13 : Fentevan.Data.DbUpdates.DbUpdateBase {

	public override string LogMessage { get { return "add a cms section for bookings just to make it easy"; } }
	
	protected override void Run() {
		// The section is named Bookings so that the Bookings page inserted in DbUpdate15 can find
		// it by InternalName.
		Execute(@"insert CmsSection(ID, InternalName) values(newid(), 'Bookings');");
	}
	
}

internal class DbUpdate14 : Fentevan.Data.DbUpdates.DbUpdateBase {

	public override string LogMessage { get { return "add contact us and agent contact us pages"; } }
	
	protected override void Run() {
		// This insert has no column list, so the values depend on CmsPage's column order at this
		// point: ID, CmsSectionID, UrlName, Title, Body1, Body2, PromoPane, IsLanding, IsSpecial,
		// MetaDescription, SortOrder, TimeModified. '9999' is converted to int. The pages have no
		// section and are flagged IsSpecial. The database name elbevel is hard-coded.
		Execute(@"INSERT INTO [elbevel].[dbo].[CmsPage]
     VALUES(newid(),null,'contact-us','Contact Us','placeholder 1','placeholder 2',null,0,1,'contact us','9999',GETDATE()),
           (newid(),null,'agents','Agent Contact Us','placeholder 1','placeholder 2',null,0,1,'agent contact us','9999',GETDATE())

");
	}
	
}

internal class DbUpdate15 : Fentevan.Data.DbUpdates.DbUpdateBase {

	public override string LogMessage { get { return "Added CmsPages"; } }
	
	protected override void Run() {
		// Body2 is first set to null on all existing pages, including the two pages from
		// DbUpdate14. The section subquery resolves each name to an ID, and top 1 keeps it to a
		// single value. For example, ('Need to Know', 2, 'Getting Here', 'getting-here') becomes a
		// page in that section with SortOrder 2. If no section matches the name, CmsSectionID is
		// null, which the column allows. Columns left out of the list, such as Body2 and
		// MetaDescription, stay null.
		Execute(@"
update CmsPage set Body2 = null;

declare @temp table(Sect nvarchar(max), SortOrder int, Title nvarchar(max), UrlName nvarchar(max));
insert into @temp values
	('Tours', 0, 'Brochures', 'brochures'),
	('Need to Know', 0, 'Need to know', 'need-to-know'),
	('Need to Know', 1, 'About New Zealand', 'about-new-zealand'),
	('Need to Know', 2, 'Getting Here', 'getting-here'),
	('Need to Know', 3, 'Tour Tips', 'tour-tips'),
	('Need to Know', 4, 'FAQs', 'faqs'),
	('About Us', 0, 'About Us', 'about-us'),
	('About Us', 1, 'The Elbevel Experience', 'the-elbevel-experience'),
	('About Us', 2, 'Luxury Coaches', 'luxury-coaches'),
	('About Us', 3, 'Drivers', 'drivers'),
	('About Us', 4, 'Johnstons Group', 'johnstons-group'),
	('About Us', 5, 'Partners', 'partners'),
	('About Us', 6, 'Association', 'association'),
	('About Us', 7, 'History', 'history'),
	('Bookings', 0, 'Bookings', 'bookings');

insert into CmsPage
	(ID, CmsSectionID, SortOrder, Title, UrlName, Body1, PromoPane, TimeModified, IsLanding, IsSpecial)
	select newid(),
		(select top 1 ID from CmsSection where InternalName = Sect) as CmsSectionID,
		SortOrder, Title, UrlName, 'body1', 'promopane', getdate(), 0, 0
	from @temp
");
	}
	
}

internal class DbUpdate16 : Fentevan.Data.DbUpdates.DbUpdateBase {

	public override string LogMessage { get { return "add proces to support constraint removal, and remove unique basket email"; } }
	
	protected override void Run() {
		// DropConstraint pastes the table and constraint names into an ALTER TABLE statement and
		// runs it with EXEC. The two procedures below call it once they have found a constraint
		// name.
		Execute(@"
CREATE procedure DropConstraint
(
	@tablename VARCHAR(1000),
	@constraintName VARCHAR(1000)
)
AS
BEGIN
	DECLARE @cmd VARCHAR(1000)
	SET @cmd ='ALTER TABLE '+@tablename+' DROP CONSTRAINT ' + @constraintName
	EXEC(@cmd)
END
");
		// Finds a constraint name through sysconstraints joined to sysobjects, keeping only
		// UQ-type objects whose parent is the named table. Assigning a subquery to a variable
		// raises an error if the subquery returns more than one row.
		Execute(@"create procedure DropUniqueConstraint
(
	@tablename VARCHAR(1000)
)
AS
BEGIN
	-- careful if there is more than one constraint on the table it may not work
	DECLARE @conName VARCHAR(100)
	set @conName = 
	(SELECT name 
	FROM sysobjects so JOIN sysconstraints sc
	ON so.id = sc.constid 
	WHERE object_name(so.parent_obj) =@tablename
	AND so.xtype = 'UQ'
	)
	exec DropConstraint @tablename,@conName
END");
		// Works the same way as DropUniqueConstraint, but narrows to default constraints (xtype
		// 'D') on the column whose colid matches the given column name in syscolumns.
		Execute(@"create procedure DropDefaultConstraint
(
	@tablename VARCHAR(1000),
	@columnName VARCHAR(1000)
)
AS
BEGIN
	DECLARE @conName VARCHAR(100)
	set @conName = 
	(SELECT name 
FROM sysobjects so JOIN sysconstraints sc
ON so.id = sc.constid 
WHERE object_name(so.parent_obj) =@tablename
AND so.xtype = 'D'
AND sc.colid = 
 (SELECT colid FROM syscolumns 
 WHERE id = object_id('dbo.' +@tableName) AND 
 name = @columnName))
	exec DropConstraint @tablename,@conName
END");
		// On Basket the only UQ constraint is the unique Email from DbUpdate1, so this call
		// removes it. The primary key has a different xtype and is not matched.
		Execute("exec DropUniqueConstraint 'basket' ");
	}
	
}

internal class DbUpdate17 : Fentevan.Data.DbUpdates.DbUpdateBase {

	public override string LogMessage { get { return "add CMSPage summary"; } }
	
	protected override void Run() {
		// The column is added in one batch and filled in another, because an update in the same
		// batch as the ALTER could not compile against the new column.
		Execute(@"alter table cmspage add Summary nvarchar(500) null;");
		Execute(@"update cmspage set summary = 'summary';");
	}
	
}

internal class DbUpdate18 : Fentevan.Data.DbUpdates.DbUpdateBase {

	public override string LogMessage { get { return "Add some cms pages"; } }
	
	protected override void Run() {
		// The new pages get SortOrder 9999 and IsSpecial 1. The following update sets Summary on
		// every page, not just these four. The snippet insert has no column list, so its values
		// map by position to ID, KeyName, Body and TimeModified. Because KeyName is unique,
		// running it a second time fails.
		Execute(@"
declare @temp table(Sect nvarchar(max), SortOrder int, Title nvarchar(max), UrlName nvarchar(max));
insert into @temp values
	('Tours', 9999, 'Search', 'search'),
	('Tsssours', 9999, 'Favourites', 'favourites'),
	('Tsssours', 9999, 'Terms and Conditions', 'terms'),
	('Tsssours', 9999, 'Privacy', 'privacy')
	;

insert into CmsPage
	(ID, CmsSectionID, SortOrder, Title, UrlName, Body1, PromoPane, TimeModified, IsLanding, IsSpecial)
	select newid(),
		(select top 1 ID from CmsSection where InternalName = Sect) as CmsSectionID,
		SortOrder, Title, UrlName, 'body1', 'promopane', getdate(), 0, 1
	from @temp
	
	
	update cmspage set Summary = 'summary'
	
INSERT INTO [elbevel].[dbo].[CmsSnippet]
           
     VALUES
           (newid()
           ,'home-banner'
           ,'home banner'
           ,GETDATE()),
             (newid()
           ,'home-left'
           ,'home left'
           ,GETDATE()),
             (newid()
           ,'home-right'
           ,'home right'
           ,GETDATE())");
		
	}
	
}

internal class DbUpdate19 : Fentevan.Data.DbUpdates.DbUpdateBase {

	public override string LogMessage { get { return "add bookit product code"; } }
	
	protected override void Run() {
		// Nullable, so existing tours simply have no code.
		Execute(@"alter table tour add BookItCode nvarchar(20) null");
	}
	
}

internal class DbUpdate20 : Fentevan.Data.DbUpdates.DbUpdateBase {

	public override string LogMessage { get { return "insert default top five category"; } }
	
	protected override void Run() {
		// No column list, so the values map to ID, DisplayName and SortOrder. A SortOrder of -99
		// places this category ahead of any category with a higher SortOrder.
		Execute(@"insert into category values (newid(), 'Top Five', -99);
");
	}
	
}

internal class DbUpdate21 : Fentevan.Data.DbUpdates.DbUpdateBase {

	public override string LogMessage { get { return "Metas"; } }
	
	protected override void Run() {
		// All three new columns are nullable, so they can be added without touching existing rows.
		Execute(@"
alter table CmsPage add MetaTitle nvarchar(100) null;
alter table TourInfo add MetaDescription nvarchar(max) null;
alter table TourInfo add MetaTitle nvarchar(100) null;
");
	}
	
}

internal class DbUpdate22 : Fentevan.Data.DbUpdates.DbUpdateBase {

	public override string LogMessage { get { return "Per-tour ordering"; } }
	
	protected override void Run() {
		// Like DbUpdate7, this is split into add, fill and tighten batches. The fill copies each
		// point's shared MapPoint.SortOrder into its per-tour link row as a starting value. The
		// MapPointID foreign key means every link row finds a point, and that point's SortOrder is
		// not null, so the later not-null change succeeds.
		Execute(@"
alter table TourMapPoint add SortOrder int null;
");
		Execute(@"
update TourMapPoint set SortOrder = (select SortOrder from MapPoint where ID = MapPointID)
");
		Execute(@"
alter table TourMapPoint alter column SortOrder int not null;
");
	}
	
}

internal class DbUpdate23 : Fentevan.Data.DbUpdates.DbUpdateBase {

	public override string LogMessage { get { return "fix the search not working with small tables"; } }
	
	protected override void Run() {
		// Replaces freetexttable with containstable, so @SearchTerm must now be in CONTAINS
		// search-condition syntax. ImageID is the tour's own lowest-SortOrder image, or, if the
		// tour has none, the lowest-SortOrder image of its tour group. Rank is returned as score.
		Execute(@"

ALTER procedure [dbo].[FullTextSearchProc]
	@SearchTerm nvarchar(200)
as begin
	
	select t.ID,t.Code,t.DisplayName,t.Summary, 
Coalesce((select top 1 ID from image i where i.TourID = t.id order by i.sortorder),(select top 1 ID from image i where i.TourGroupID = t.tourgroupid order by i.sortorder)) as ImageID, KEY_TBL.Rank as score from
        dbo.[SearchData] as FT_TBL
    inner join containstable(dbo.[SearchData], *, @SearchTerm)
        as KEY_TBL
        on FT_TBL.ID = KEY_TBL.[KEY]
	inner join Tour t on t.ID = FT_TBL.TourID        
        order by key_tbl.rank desc
        
end

");
	}
	
}

internal class DbUpdate24 : Fentevan.Data.DbUpdates.DbUpdateBase {

	public override string LogMessage { get { return "Skip routing option"; } }
	
	protected override void Run() {
		// Same add, fill and tighten pattern as DbUpdate7, with every existing map point set to 0.
		Execute(@"
alter table MapPoint add SkipRouting bit null;
");
		Execute(@"
update MapPoint set SkipRouting = 0;
");
		Execute(@"
alter table MapPoint alter column SkipRouting bit not null;
");
	}
	
}

internal class DbUpdate25 : Fentevan.Data.DbUpdates.DbUpdateBase {

	public override string LogMessage { get { return "db: +top five body"; } }
	
	protected override void Run() {
		// Nullable, so no backfill is needed.
		Execute(@"
alter table Tour add TopFiveBody nvarchar(max) null;
");
	}
	
}

internal class DbUpdate26 : Fentevan.Data.DbUpdates.DbUpdateBase {

	public override string LogMessage { get { return "View all tours SP"; } }
	
	protected override void Run() {
		// Returns the same columns as FullTextSearchProc, with a constant Score of 0, ordered by
		// tour Code.
		Execute(@"
create proc SearchAll
as
select t.ID, t.Code, t.DisplayName, t.Summary, 
	coalesce((select top 1 ID from image i where i.TourID = t.id order by i.sortorder),(select top 1 ID from image i where i.TourGroupID = t.tourgroupid order by i.sortorder)) as ImageID,
	0 as Score
from Tour t
order by Code
");
	}
	
}

internal class DbUpdate27 : Fentevan.Data.DbUpdates.DbUpdateBase {

	public override string LogMessage { get { return "Exclude top 5 images in coalesce"; } }
	
	protected override void Run() {
		// Score counts how many of the three criteria a tour matches, from 0 to 3. For example, a
		// tour that departs from @depart but has a different duration and no matching destination
		// scores 1. A null parameter never compares equal, so it adds 0. No tour is filtered out,
		// but the inner join drops tours that have no TourInfo row.
		Execute(@"


ALTER procedure [dbo].[AdvancedSearch]
@depart uniqueidentifier ,
@duration uniqueidentifier,
@dest uniqueidentifier 

as
Begin
select t.ID,t.Code,t.DisplayName,t.Summary, 
Coalesce((select top 1 ID from image i where i.TourID = t.id and i.ImageKey='TourImages' order by i.sortorder),(select top 1 ID from image i where i.TourGroupID = t.tourgroupid and i.ImageKey='TourImages' order by i.sortorder)) as ImageID,
(case when ti.DepartureLocationID = @depart 
then 1 else 0 end) +
(case when ti.DurationID = @duration
then 1 else 0 end) + 
(case when exists(select * from TourDestination td where td.DestinationID = @dest and td.TourID = t.ID )
then 1 else 0 end)
as Score
 from Tour t
 inner join TourInfo ti on ti.TourID = t.ID
 order by score desc
end");
		// Same as DbUpdate23, except that both image lookups now consider only images whose
		// ImageKey is 'TourImages'.
		Execute(@"
ALTER procedure [dbo].[FullTextSearchProc]
	@SearchTerm nvarchar(200)
as begin
	
	select t.ID,t.Code,t.DisplayName,t.Summary, 
Coalesce((select top 1 ID from image i where i.TourID = t.id and i.ImageKey='TourImages' order by i.sortorder),(select top 1 ID from image i where i.TourGroupID = t.tourgroupid and i.ImageKey='TourImages' order by i.sortorder)) as ImageID, KEY_TBL.Rank as score from
        dbo.[SearchData] as FT_TBL
    inner join containstable(dbo.[SearchData], *, @SearchTerm)
        as KEY_TBL
        on FT_TBL.ID = KEY_TBL.[KEY]
	inner join Tour t on t.ID = FT_TBL.TourID        
        order by key_tbl.rank desc
end");
		// Same ImageKey restriction as above, applied to the list of all tours.
		Execute(@"
ALTER proc [dbo].[SearchAll]
as
select t.ID, t.Code, t.DisplayName, t.Summary, 
	coalesce((select top 1 ID from image i where i.TourID = t.id and i.ImageKey='TourImages' order by i.sortorder),(select top 1 ID from image i where i.TourGroupID = t.tourgroupid and i.ImageKey='TourImages' order by i.sortorder)) as ImageID,
	0 as Score
from Tour t
order by Code
");
	}
	
}


internal class DbUpdate28 : Fentevan.Data.DbUpdates.DbUpdateBase {

	public override string LogMessage { get { return "TourCategoryOrder"; } }
	
	protected override void Run() {
		// row_number runs over the whole TourCategory table in TourID order and is not reset per
		// category. For example, three link rows are numbered 1, 2 and 3 whatever their
		// categories. DbUpdate29 later overwrites some of these values.
		Execute(@"
create table TourCategoryOrder(
	TourID uniqueidentifier not null references Tour(ID),
	CategoryID uniqueidentifier not null references Category(ID),
	SortOrder int not null,
	primary key(TourID, CategoryID),
);

insert TourCategoryOrder select
	TourID, CategoryID, row_number() over(order by tourid) from TourCategory;
");
	}
	
}

internal class DbUpdate29 : Fentevan.Data.DbUpdates.DbUpdateBase {

	public override string LogMessage { get { return "Hack to have correct category orderings on home page"; } }
	
	protected override void Run() {
		// In each row, the first entry is a category DisplayName and the rest are tour Codes in
		// the order they should appear.
		string[][] data = new string[][] {
			new string[] { "Top Five", "11CL", "01", "7R", "27", "41" },
			new string[] { "Northern Islands and Cruises from Auckland", "11X", "11D", "11CL", "12IS", "14" },
			new string[] { "City Highlights", "01", "02", "35", "21", "21A" },
			new string[] { "Nature and Adventure", "03", "7RZORB", "07LAB", "26" },
			new string[] { "Geothermal Wonderland", "17", "7RNR", "7RPOLY", "7R", "08T" },
			new string[] { "Maori Culture", "11", "01M", "7RSKY", "7R", "08" },
			new string[] { "Southern Mountains", "Lakes and Glaciers", "28", "27", "51AQ", "52Q", "41" },
			new string[] { "Train Rides", "16", "18", "55T", "55Q", "52T" },
		};
		
		// sortOrder restarts at 0 for each category. For "City Highlights", tour 01 gets 0, 02
		// gets 1, 35 gets 2, and so on.
		foreach(string[] tour in data) {
			string category = tour.First();
			int sortOrder = 0;

			foreach(string item in tour.Skip(1)) {
				// Single quotes are doubled so each value stays a single T-SQL string literal. If
				// the category or tour is not found, its subquery yields null, no row matches, and
				// the update changes nothing.
				Execute(string.Format(@"
update TourCategoryOrder set SortOrder = {0} where CategoryID = (select ID from Category where DisplayName = '{1}') and TourID = (select ID from Tour where Code = '{2}')
", sortOrder, category.Replace("'", "''"), item.Replace("'", "''")));
				sortOrder++;
			}
		}
	}
	
}

internal class DbUpdate30 : Fentevan.Data.DbUpdates.DbUpdateBase {

	public override string LogMessage { get { return "add show face book to cms page"; } }
	
	protected override void Run() {
		// A not-null column can be added in one step here because the default of 0 fills existing
		// rows. The update that follows runs as its own batch.
		Execute(@"
alter table cmspage add ShowFacebook bit not null default 0
");
		// URL names that match no page are simply skipped by the in list.
		Execute(@"
update cmspage set showfacebook = 1 where urlname in ('about-us','the-elbevel-experience','luxury-coaches','drivers','contact-us','the-gray-line-experience')
");
	}
	
}

internal class DbUpdate31 : Fentevan.Data.DbUpdates.DbUpdateBase {

	public override string LogMessage { get { return "add tour description"; } }
	
	protected override void Run() {
		// Both columns are nullable and are left empty for existing rows.
		Execute(@"alter table tour add Description nvarchar(MAX);");
		Execute(@"alter table tourgroup add GroupHeading nvarchar(255)");
	}
	
}

internal class DbUpdate32 : Fentevan.Data.DbUpdates.DbUpdateBase {

	public override string LogMessage { get { return "add a  variable heading for the description"; } }
	
	protected override void Run() {
		// Nullable, so existing tours need no value.
		Execute(@"
alter table tour add DescriptionTitle nvarchar(100);
");
	}
	
}

internal class DbUpdate33 : Fentevan.Data.DbUpdates.DbUpdateBase {

	public override string LogMessage { get { return "move the descitption to the group object"; } }
	
	protected override void Run() {
		// Adds the same nullable DescriptionTitle column to tourgroup. The tour column from
		// DbUpdate32 stays in place.
		Execute(@"
alter table tourgroup add DescriptionTitle nvarchar(100);
");
	}
	
}

}
