/*
 * Extends the query builder with a boundary string and stream file parts, whose content type
 * defaults to octet-stream.
 */
namespace Indeed.Query
{
	public interface IMultipartQueryBuilder : IQueryBuilder
	{
		string Boundary { get; set; }
		void AddPart(string partName, System.IO.Stream file, string contentType = "application/octet-stream", string filename = null);
	}
}
