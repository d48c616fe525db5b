/*
 * Checks entity rules that work on objects in memory alone, with no Database context: trimming and
 * equality of value types, password storage, validation metadata, reordering of map points, and
 * fallback names. Neither class joins the Database collection, so xUnit may run them alongside the
 * database tests.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using Flow.WebPortal.Entities;
using Xunit;

public class EntityRulesTests
{
	[Fact]
	public void GalleryDataCutsLongCaptionsTo100Characters()
	{
		// 150 characters are cut to exactly 100. A caption of exactly 100 passes unchanged, so the
		// limit includes 100. Guid.Empty is accepted as an ID.
		Assert.Equal(100, new GalleryData(Guid.NewGuid(), new string('x', 150)).Caption.Length);
		Assert.Equal(new string('x', 100), new GalleryData(Guid.Empty, new string('x', 100)).Caption);
	}

	[Fact]
	public void SearchResultsWithTheSameSixFieldsAreEqual()
	{
		var id = Guid.NewGuid();
		var image = Guid.NewGuid();
		var a = new SearchResult(id, "01", "City", "Summary", image, 2);
		var b = new SearchResult(id, "01", "City", "Summary", image, 2);
		// c differs from a only in its last argument, 3 instead of 2, and that alone must make it
		// unequal.
		var c = new SearchResult(id, "01", "City", "Summary", image, 3);

		Assert.Equal(a, b);
		Assert.Equal(a.GetHashCode(), b.GetHashCode());
		Assert.NotEqual(a, c);
		// The parameterless instance must equal one built from Guid.Empty and nulls, and hash
		// alike, so the set holds one entry. This also shows that equality copes with null fields.
		Assert.Single(new System.Collections.Generic.HashSet<SearchResult> { new SearchResult(), new SearchResult(Guid.Empty, null, null, null, null, null) });
	}

	[Fact]
	public void PasswordsAreStoredHashedAndGeneratedOnesValidate()
	{
		var login = new UserLogin();
		// GeneratePassword returns the plain text and sets the stored hash, so ValidatePassword
		// must accept it and reject any other text.
		var generated = login.GeneratePassword();
		Assert.Equal(8, generated.Length);
		Assert.True(login.ValidatePassword(generated));
		Assert.False(login.ValidatePassword(generated + "x"));

		// Password is not public, so it is read by reflection. The stored value must not contain
		// the plain password.
		var stored = typeof(UserLogin).GetProperty("Password", BindingFlags.NonPublic | BindingFlags.Instance);
		Assert.DoesNotContain(generated, (string)stored.GetValue(login));
	}

	[Fact]
	public void TourMetadataRulesApplyToTour()
	{
		// As the web host does for [MetadataType].
		TypeDescriptor.AddProviderTransparent(new AssociatedMetadataTypeTypeDescriptionProvider(typeof(Tour)), typeof(Tour));
		// Code is left unset and Summary is 201 characters long, so the test expects one error
		// naming each of them.
		var tour = new Tour { DisplayName = "Name", Summary = new string('s', 201) };
		var results = new System.Collections.Generic.List<ValidationResult>();

		// The last argument, true, makes Validator check every attribute rather than only
		// Required, so the length rule on Summary is tested too.
		Assert.False(Validator.TryValidateObject(tour, new ValidationContext(tour, null, null), results, true));
		Assert.Contains(results, r => r.MemberNames.Contains("Code"));
		Assert.Contains(results, r => r.MemberNames.Contains("Summary"));
	}
}

public class SortingAndNamesTests
{
	[Fact]
	public void SetSortOrderMovesAMapPointAndShiftsItsSiblings()
	{
		var group = new TourGroup();
		// Four points of one group start with SortOrder 0, 1, 2, 3.
		var points = Enumerable.Range(0, 4).Select(i => new MapPoint { TourGroup = group, SortOrder = i }).ToArray();
		Func<int[]> orders = () => points.Select(p => p.SortOrder).ToArray();

		// Moving the point at 3 to 1 shifts the points at 1 and 2 up to 2 and 3, which gives
		// 0,2,3,1.
		points[3].SetSortOrder(1);
		Assert.Equal(new[] { 0, 2, 3, 1 }, orders());
		// Moving the point at 0 to 2 shifts the points at 1 and 2 (points[3] and points[1]) down
		// to 0 and 1. points[2] keeps 3, which gives 2,1,3,0.
		points[0].SetSortOrder(2);
		Assert.Equal(new[] { 2, 1, 3, 0 }, orders());
		// A null order must leave points[2] at 3, the last place, which it already holds.
		points[2].SetSortOrder(null);
		Assert.Equal(3, points[2].SortOrder);
	}

	[Fact]
	public void NamesFallBackWhenTheirPartsAreEmpty()
	{
		// A blank InternalName, even a single space, drops the part in brackets.
		Assert.Equal("Harbour (H-01)", new MapPoint { DisplayName = "Harbour", InternalName = "H-01" }.GetFullName());
		Assert.Equal("Harbour", new MapPoint { DisplayName = "Harbour", InternalName = " " }.GetFullName());
		// An empty GroupHeading falls back to the fixed default text.
		Assert.Equal("About our tours", new TourGroup { GroupHeading = "" }.GroupHeadingOrDefault);
		Assert.Equal("Our walks", new TourGroup { GroupHeading = "Our walks" }.GroupHeadingOrDefault);
	}
}
