/*
 * Holds one tag name and value with an enabled flag; the copy constructor reuses ChangeDataFrom,
 * which overwrites all three properties from another instance.
 */
namespace SyviRen.Core.Ads
{
    public class TagOverrideData
    {
        public TagOverrideData()
        {
            
        }

        public TagOverrideData(TagOverrideData data)
        {
            ChangeDataFrom(data);
        }
        
        public bool Enabled { get; set; }

        public string TagName { get; set; }

        public string TagValue { get; set; }

        /// <summary>
        /// A null dataToCopy throws NullReferenceException, including when it is passed to the copy
        /// constructor.
        /// </summary>
        public void ChangeDataFrom(TagOverrideData dataToCopy)
        {
            TagName = dataToCopy.TagName;
            TagValue = dataToCopy.TagValue;
            Enabled = dataToCopy.Enabled;
        }
    }
}
