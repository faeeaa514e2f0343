namespace SyviRen.Communication.API.Parameters
{
	public struct QueryParam
	{
		/// <summary>
		/// Gets or sets the type of the child.
		/// </summary>
		/// <value>The type of the child.</value>
		public DataType ChildType { get; set; }

		/// <summary>
		/// Gets or sets the paginated list options. These options can be
		/// used to override defaults supplied by the server.
		/// </summary>
		/// <value>The user defined paginated list options.</value>
		public PaginatedListOption PaginatedListOptions { get; set; }

		/// <summary>
		/// Gets or sets the parent identifier.
		/// </summary>
		/// <value>The identifier of the parent.</value>
		public string ParentId { get; set; }

		/// <summary>
		/// Gets or sets the type of the parent.
		/// </summary>
		/// <value>The type of the parent.</value>
		public DataType ParentType { get; set; }
	}
}
