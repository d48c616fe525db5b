using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects.DataClasses;
using Flow.WebPortal.Entities;

// The entity classes carry their own Edm attributes; these name the model's associations, as
// Data.csdl declares them.
[assembly: EdmSchema]
[assembly: EdmRelationship("Flow.WebPortal", "FK__BasketIte__Baske__483BA0F8", "Basket", RelationshipMultiplicity.One, typeof(Basket), "BasketItem", RelationshipMultiplicity.Many, typeof(BasketItem), true)]
[assembly: EdmRelationship("Flow.WebPortal", "FK__BasketIte__TourI__492FC531", "Tour", RelationshipMultiplicity.One, typeof(Tour), "BasketItem", RelationshipMultiplicity.Many, typeof(BasketItem), true)]
[assembly: EdmRelationship("Flow.WebPortal", "FK__CmsPage__CmsSect__2C3393D0", "CmsSection", RelationshipMultiplicity.ZeroOrOne, typeof(CmsSection), "CmsPage", RelationshipMultiplicity.Many, typeof(CmsPage), true)]
[assembly: EdmRelationship("Flow.WebPortal", "FK__FileUploa__CmsPa__361CF0BD", "CmsPage", RelationshipMultiplicity.One, typeof(CmsPage), "FileUpload", RelationshipMultiplicity.Many, typeof(FileUpload), true)]
[assembly: EdmRelationship("Flow.WebPortal", "FK__Image__CmsPageID__3CC9EE4C", "CmsPage", RelationshipMultiplicity.ZeroOrOne, typeof(CmsPage), "Image", RelationshipMultiplicity.Many, typeof(Image), true)]
[assembly: EdmRelationship("Flow.WebPortal", "FK__Image__TourGroup__3AE1A5DA", "TourGroup", RelationshipMultiplicity.ZeroOrOne, typeof(TourGroup), "Image", RelationshipMultiplicity.Many, typeof(Image), true)]
[assembly: EdmRelationship("Flow.WebPortal", "FK__Image__TourID__3BD5CA13", "Tour", RelationshipMultiplicity.ZeroOrOne, typeof(Tour), "Image", RelationshipMultiplicity.Many, typeof(Image), true)]
[assembly: EdmRelationship("Flow.WebPortal", "FK__MapPoint__Marker__1F398B65", "Marker", RelationshipMultiplicity.ZeroOrOne, typeof(Marker), "MapPoint", RelationshipMultiplicity.Many, typeof(MapPoint), true)]
[assembly: EdmRelationship("Flow.WebPortal", "FK__MapPoint__TourGr__1E45672C", "TourGroup", RelationshipMultiplicity.One, typeof(TourGroup), "MapPoint", RelationshipMultiplicity.Many, typeof(MapPoint), true)]
[assembly: EdmRelationship("Flow.WebPortal", "FK__SearchDat__TourI__5E2AE217", "Tour", RelationshipMultiplicity.ZeroOrOne, typeof(Tour), "SearchData", RelationshipMultiplicity.Many, typeof(SearchData), true)]
[assembly: EdmRelationship("Flow.WebPortal", "FK__Tour__TourGroupI__0856260D", "TourGroup", RelationshipMultiplicity.One, typeof(TourGroup), "Tour", RelationshipMultiplicity.Many, typeof(Tour), true)]
[assembly: EdmRelationship("Flow.WebPortal", "FK__TourCateg__Categ__02DD43D9", "Category", RelationshipMultiplicity.One, typeof(Category), "TourCategoryOrder", RelationshipMultiplicity.Many, typeof(TourCategoryOrder), true)]
[assembly: EdmRelationship("Flow.WebPortal", "FK__TourCateg__TourI__01E91FA0", "Tour", RelationshipMultiplicity.One, typeof(Tour), "TourCategoryOrder", RelationshipMultiplicity.Many, typeof(TourCategoryOrder), true)]
[assembly: EdmRelationship("Flow.WebPortal", "FK__TourInfo__Depart__0F03239C", "Location", RelationshipMultiplicity.One, typeof(Location), "TourInfo", RelationshipMultiplicity.Many, typeof(TourInfo), true)]
[assembly: EdmRelationship("Flow.WebPortal", "FK__TourInfo__Durati__0E0EFF63", "Duration", RelationshipMultiplicity.One, typeof(Duration), "TourInfo", RelationshipMultiplicity.Many, typeof(TourInfo), true)]
[assembly: EdmRelationship("Flow.WebPortal", "FK__TourInfo__TourID__0D1ADB2A", "Tour", RelationshipMultiplicity.One, typeof(Tour), "TourInfo", RelationshipMultiplicity.ZeroOrOne, typeof(TourInfo), true)]
[assembly: EdmRelationship("Flow.WebPortal", "FK__TourMapIn__TourI__13C7D8B9", "Tour", RelationshipMultiplicity.One, typeof(Tour), "TourMapInfo", RelationshipMultiplicity.ZeroOrOne, typeof(TourMapInfo), true)]
[assembly: EdmRelationship("Flow.WebPortal", "FK__TourMapPo__MapPo__797309D9", "MapPoint", RelationshipMultiplicity.One, typeof(MapPoint), "TourMapPoint", RelationshipMultiplicity.Many, typeof(TourMapPoint), true)]
[assembly: EdmRelationship("Flow.WebPortal", "FK__TourMapPo__TourI__787EE5A0", "Tour", RelationshipMultiplicity.One, typeof(Tour), "TourMapPoint", RelationshipMultiplicity.Many, typeof(TourMapPoint), true)]
[assembly: EdmRelationship("Flow.WebPortal", "RelatedTours", "Tour", RelationshipMultiplicity.Many, typeof(Tour), "Tour1", RelationshipMultiplicity.Many, typeof(Tour))]
[assembly: EdmRelationship("Flow.WebPortal", "TourCategory", "Category", RelationshipMultiplicity.Many, typeof(Category), "Tour", RelationshipMultiplicity.Many, typeof(Tour))]
[assembly: EdmRelationship("Flow.WebPortal", "TourDestination", "Location", RelationshipMultiplicity.Many, typeof(Location), "Tour", RelationshipMultiplicity.Many, typeof(Tour))]
