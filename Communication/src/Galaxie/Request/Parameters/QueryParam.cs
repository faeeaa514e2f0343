/*
 * Describes one metadata query: the parent by id and type, the child type wanted, paging options
 * and a karaoke song filter. GetMetadataLists converts each one through ProtobufUtil.ToProtoQuery.
 */
using com.cyrodor.galaxie.api.proto;

namespace Communication.Galaxie.Request.Parameters
{
    public struct QueryParam
    {
        public DataType                 ChildType                { get; set; }

        public PaginatedListOption      PaginatedListOptions     { get; set; }

        public string                   ParentId                 { get; set; }

        public DataType                 ParentType               { get; set; }

        public KaraokeSongFilter        Filters                  { get; set; }
    }
}
