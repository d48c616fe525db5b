/*
 * Attaches validation and display annotations to Tour's generated properties through the nested
 * class that the MetadataType attribute names. Annotation readers match each property here to the
 * Tour property of the same name. The properties here are never read or written; only their
 * attributes matter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Fentevan.Core.ComponentModel.DataAnnotations;

// ReSharper disable CheckNamespace
namespace Flow.WebPortal.Entities
// ReSharper restore CheckNamespace
{
    [MetadataType(typeof(TourMetadata))]
    public partial class Tour
    {
        /// <summary>
        /// Property names here must match Tour's own properties, because attributes are found by
        /// name.
        /// </summary>
        public sealed class TourMetadata
        {
            [DataMember]
            public Guid ID { get; set; }

            [DataMember]
            [Required]
            public Guid TourGroupID { get; set; }

            [Required]
            public string Code { get; set; }

            [Required]
            public string DisplayName { get; set; }

            /// <summary>
            /// Summary is limited to 200 characters and is edited through the "RichText" UI
            /// template with the minimal rich-text data set. Description below uses RichText with
            /// no data set given.
            /// </summary>
            [StringLength(200)]
            [RichText(typeof(Fentevan.Core.ComponentModel.DataAnnotations.RichTextData.MinimalRichTextData))]
            [UIHint("RichText")]
            public string Summary { get; set; }

            [Required]
            public int SortOrder { get; set; }

            /// <summary>
            /// These length limits are checked during annotation validation, not in the entity's
            /// property setters, which only enforce nullability.
            /// </summary>
            [StringLength(100)]
            public string MetaDescription { get; set; }

            [Required]
            public bool IsFeatured { get; set; }

            [Required]
            public DateTime TimeModified { get; set; }

            [StringLength(50)]
            public string BookItCode { get; set; }

            [StringLength(1024)]
            public string BookItUrl { get; set; }

            [StringLength(1024)]
            public string TopFiveBody { get; set; }

            [DataMember]
            [RichText]
            public string Description { get; set; }
            [DataMember]
            public string DescriptionTitle { get; set; }

            /// <summary>
            /// Navigation properties carry no attributes here, so listing them adds no validation.
            /// </summary>
            public ICollection<BasketItem> BasketItems { get; set; }

            public ICollection<Image> Images { get; set; }

            public ICollection<SearchData> SearchDatas { get; set; }

            public TourGroup TourGroup { get; set; }

            public TourInfo TourInfo { get; set; }

            public TourMapInfo TourMapInfo { get; set; }

            public ICollection<Location> Locations { get; set; }

            public ICollection<Category> Categories { get; set; }

            public ICollection<Tour> Tour1 { get; set; }

            public ICollection<Tour> RelatedTours { get; set; }

            public ICollection<TourMapPoint> TourMapPoints { get; set; }

            public ICollection<TourCategoryOrder> TourCategoryOrders { get; set; }
        }

    }
}
