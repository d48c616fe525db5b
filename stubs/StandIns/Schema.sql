-- SQLite stand-in for the SQL Server database: the schema as DbUpdate34 leaves it (plain table
-- names, no dbo), and the updater's record saying updates up to 34 are applied.
create table Location(
	ID uniqueidentifier not null primary key,
	Name nvarchar(100) not null unique
);
create table Duration(
	ID uniqueidentifier not null primary key,
	Name nvarchar(100) not null unique,
	SortOrder int not null
);
create table Marker(
	ID uniqueidentifier not null primary key
);
create table Category(
	ID uniqueidentifier not null primary key,
	DisplayName nvarchar(100) not null,
	SortOrder int not null
);
create table TourGroup(
	ID uniqueidentifier not null primary key,
	InternalName nvarchar(100) not null,
	InternalNotes nvarchar(500) null,
	Description nvarchar not null,
	GroupHeading nvarchar(255) null,
	DescriptionTitle nvarchar(100) null
);
create table Tour(
	ID uniqueidentifier not null primary key,
	TourGroupID uniqueidentifier not null references TourGroup(ID),
	Code nvarchar(20) not null unique,
	DisplayName nvarchar(100) not null,
	Summary nvarchar(500) not null,
	SortOrder int not null,
	MetaDescription nvarchar(500) null,
	IsFeatured bit not null,
	TimeModified datetime not null,
	BookItCode nvarchar(20) null,
	TopFiveBody nvarchar null,
	Description nvarchar null,
	DescriptionTitle nvarchar(100) null
);
create table TourInfo(
	TourID uniqueidentifier not null primary key references Tour(ID),
	Price decimal not null,
	PricePromotion nvarchar(100) null,
	DepartureTime nvarchar(100) null,
	FinishTime nvarchar(100) null,
	FareInclusion nvarchar(50) null,
	Description nvarchar not null,
	DurationID uniqueidentifier not null references Duration(ID),
	DepartureLocationID uniqueidentifier not null references Location(ID),
	DurationText nvarchar(100) null,
	MetaDescription nvarchar null,
	MetaTitle nvarchar(100) null
);
create table TourMapInfo(
	TourID uniqueidentifier not null primary key references Tour(ID),
	RouteData nvarchar not null
);
create table TourDestination(
	TourID uniqueidentifier not null references Tour(ID),
	DestinationID uniqueidentifier not null references Location(ID),
	primary key(TourID, DestinationID)
);
create table MapPoint(
	ID uniqueidentifier not null primary key,
	TourGroupID uniqueidentifier not null references TourGroup(ID),
	DisplayName nvarchar(100) not null,
	InternalName nvarchar(100) null,
	SortOrder int not null,
	IsHighlight bit not null,
	Description nvarchar null,
	MarkerID uniqueidentifier null references Marker(ID),
	Latitude float not null,
	Longitude float not null,
	DayNumber int null,
	SkipRouting bit not null
);
create table CmsSection(
	ID uniqueidentifier not null primary key,
	InternalName nvarchar(100) not null
);
create table CmsPage(
	ID uniqueidentifier not null primary key,
	CmsSectionID uniqueidentifier null references CmsSection(ID),
	UrlName nvarchar(100) not null,
	Title nvarchar(100) not null,
	Body1 nvarchar null,
	Body2 nvarchar null,
	PromoPane nvarchar null,
	IsLanding bit not null,
	IsSpecial bit not null,
	MetaDescription nvarchar null,
	SortOrder int not null,
	TimeModified datetime not null,
	Summary nvarchar(500) null,
	MetaTitle nvarchar(100) null,
	ShowFacebook bit not null default 0
);
create table CmsSnippet(
	ID uniqueidentifier not null primary key,
	KeyName nvarchar(100) not null unique,
	Body nvarchar not null,
	TimeModified datetime not null
);
create table FileUpload(
	ID uniqueidentifier not null primary key,
	CmsPageID uniqueidentifier not null references CmsPage(ID),
	Name nvarchar(100) not null,
	Extension nvarchar(20) not null,
	ByteCount int not null,
	TimeUploaded datetime not null
);
create table Image(
	ID uniqueidentifier not null primary key,
	TourGroupID uniqueidentifier null references TourGroup(ID),
	TourID uniqueidentifier null references Tour(ID),
	CmsPageID uniqueidentifier null references CmsPage(ID),
	Caption nvarchar(100) null,
	SortOrder int not null,
	ImageKey nvarchar(100) null,
	TimeUploaded datetime not null
);
create table Basket(
	ID uniqueidentifier not null primary key,
	Email nvarchar(100) null,
	TimeCreated datetime not null,
	TimeModified datetime not null
);
create table BasketItem(
	ID uniqueidentifier not null primary key,
	BasketID uniqueidentifier not null references Basket(ID),
	TourID uniqueidentifier not null references Tour(ID)
);
create table Subscription(
	ID uniqueidentifier not null primary key,
	Email nvarchar(100) not null,
	TimeSubscribed datetime not null,
	TimeUnsubscribed datetime null
);
create table UserLogin(
	ID uniqueidentifier not null primary key,
	Email nvarchar(100) not null unique,
	Password nvarchar(100) not null,
	TimeCreated datetime not null,
	TimeAccessed datetime not null
);
create table SearchData(
	ID uniqueidentifier not null primary key,
	TourID uniqueidentifier null references Tour(ID),
	SearchText nvarchar not null
);
create table TourMapPoint(
	TourID uniqueidentifier not null references Tour(ID),
	MapPointID uniqueidentifier not null references MapPoint(ID),
	SortOrder int not null,
	primary key(TourID, MapPointID)
);
create table TourCategory(
	TourID uniqueidentifier not null references Tour(ID),
	CategoryID uniqueidentifier not null references Category(ID),
	primary key(TourID, CategoryID)
);
create table RelatedTours(
	ParentTourID uniqueidentifier not null references Tour(ID),
	RelatedTourID uniqueidentifier not null references Tour(ID),
	primary key(ParentTourID, RelatedTourID)
);
create table TourCategoryOrder(
	TourID uniqueidentifier not null references Tour(ID),
	CategoryID uniqueidentifier not null references Category(ID),
	SortOrder int not null,
	primary key(TourID, CategoryID)
);
create table DbUpdateLog(
	Number int not null primary key,
	LogMessage nvarchar(500) not null,
	TimeApplied datetime not null
);
insert into DbUpdateLog(Number, LogMessage, TimeApplied) values(34, 'schema of the SQLite stand-in', datetime('now'));
