/*
 * Defines schema and data updates built on DbUpdateBase. Each update returns a short LogMessage
 * and, in Run, passes raw SQL to Execute. Together they add the search procedures that Database
 * calls, an admin login, a navigation section with its page, and a tour column.
 */
using Fentevan.Data.DbUpdates;

namespace Flow.WebPortal.DbUpdates
{
    /// <summary>
    /// Both procedures return the same columns (ID, Code, DisplayName, Summary, ImageID, score) for
    /// the SearchResult results in Database. ImageID is the tour's lowest-sortorder image, or else
    /// its tour group's.
    /// </summary>
    class DbUpdate10 : DbUpdateBase
    {
        public override string LogMessage
        {
            get { return "searching procedure"; }
        }

        protected override void Run()
        {
            // Score ranges from 0 to 3, one point each for a matching departure location, duration
            // and destination. Every tour joined to TourInfo is returned, even with score 0, and
            // once per TourInfo row.
            Execute(@"
CREATE procedure [dbo].[AdvancedSearch]
@depart uniqueidentifier ,
@duration uniqueidentifier,
@dest uniqueidentifier 

as
Begin
select t.ID,t.Code,t.DisplayName,t.Summary, 
Coalesce((select top 1 ID from image i where i.TourID = t.id order by i.sortorder),(select top 1 ID from image i where i.TourGroupID = t.tourgroupid order by i.sortorder)) as ImageID,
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
end
");
            
            // ALTER needs FullTextSearchProc to exist already. Only tours whose SearchData row
            // matches the FREETEXTTABLE search appear, ranked by its Rank.
            Execute(@"alter procedure [dbo].[FullTextSearchProc]
	@SearchTerm nvarchar(200)
as begin
	
	select t.ID,t.Code,t.DisplayName,t.Summary, 
Coalesce((select top 1 ID from image i where i.TourID = t.id order by i.sortorder),(select top 1 ID from image i where i.TourGroupID = t.tourgroupid order by i.sortorder)) as ImageID, KEY_TBL.Rank as score from
        dbo.[SearchData] as FT_TBL
    inner join freetexttable(dbo.[SearchData], *, @SearchTerm)
        as KEY_TBL
        on FT_TBL.ID = KEY_TBL.[KEY]
	inner join Tour t on t.ID = FT_TBL.TourID        
        order by key_tbl.rank desc
        
end");
        }
    }

    class DbUpdate11 : DbUpdateBase
    {
        public override string LogMessage
        {
            get { return "Added admin user"; }
        }

        protected override void Run()
        {
            Execute(@"
insert UserLogin(ID, Email, Password, TimeCreated, TimeAccessed) values(newid(), 'admin@portal.example', '<ADMIN_PASSWORD_HASH>', getdate(), getdate());
	-- Unencrypted: <ADMIN_PASSWORD>
");
        }
    }

    class DbUpdate34 : DbUpdateBase
    {
        public override string LogMessage
        {
            get { return "add elbevel nav section"; }
        }

        protected override void Run()
        {

            // CmsSectionID is looked up by InternalName with `top 1`, so duplicate section names
            // yield one arbitrary match. IsSpecial is 0, so a later Save regenerates UrlName from
            // the title "HOT DEALS", giving the same "hot-deals".
            Execute(@"
insert CmsSection(ID, InternalName) values(newid(), 'HOT DEALS');

declare @temp table(Sect nvarchar(max), SortOrder int, Title nvarchar(max), UrlName nvarchar(max));
insert into @temp values
	('HOT DEALS', 0, 'HOT DEALS', 'hot-deals');

insert into CmsPage
	(ID, CmsSectionID, SortOrder, Title, UrlName, Body1, PromoPane, TimeModified, IsLanding, IsSpecial)
	select newid(),
		(select top 1 ID from CmsSection where InternalName = Sect) as CmsSectionID,
		SortOrder, Title, UrlName, 'Under Construction', ' ', getdate(), 0, 0
	from @temp
");
        }

    }

    class DbUpdate35 : DbUpdateBase
    {
        public override string LogMessage
        {
            get { return "add bookit url"; }
        }

        protected override void Run()
        {
            // Tour.BookItUrl is mapped and limited to 1024 characters by TourMetadata.
            Execute(@"alter table Tour add BookItUrl nvarchar(1024) null");
        }
    }
}
