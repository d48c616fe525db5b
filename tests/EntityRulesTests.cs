using System;
using Flow.WebPortal.Entities;
using Xunit;

public class EntityRulesTests
{
	[Fact]
	public void GalleryDataCutsLongCaptionsTo99Characters()
	{
		Assert.Equal(99, new GalleryData(Guid.NewGuid(), new string('x', 150)).Caption.Length);
		Assert.Equal(new string('x', 100), new GalleryData(Guid.Empty, new string('x', 100)).Caption);
	}

	[Fact]
	public void SearchResultsWithTheSameSixFieldsAreEqual()
	{
		var id = Guid.NewGuid();
		var image = Guid.NewGuid();
		var a = new SearchResult(id, "01", "City", "Summary", image, 2);
		var b = new SearchResult(id, "01", "City", "Summary", image, 2);
		var c = new SearchResult(id, "01", "City", "Summary", image, 3);

		Assert.Equal(a, b);
		Assert.Equal(a.GetHashCode(), b.GetHashCode());
		Assert.NotEqual(a, c);
	}
}
