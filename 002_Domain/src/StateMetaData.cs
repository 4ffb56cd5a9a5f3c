/*
 * Describes one car state entry as plain get/set properties: an integer ID, a name, a description
 * and a page URL; Car holds two of these for its current and previous state.
 */
namespace Domain
{
    public class StateMetaData
    {
        /// <summary>
        /// Remains int.MinValue, and the strings stay empty, when the parameterless constructor is
        /// used.
        /// </summary>
        private int m_StateMetaDataID = int.MinValue;
        private string m_StateMetaDataName = string.Empty;
        private string m_StateDescription = string.Empty;
        private string m_StatePageURL = string.Empty;

        public StateMetaData() {}

        /// <summary>
        /// Copies the arguments straight into the fields, so a null string stays null rather than
        /// becoming empty.
        /// </summary>
        public StateMetaData(int metaDataID, string metaDataName, string description, string pageURL) 
        {
            this.m_StateMetaDataID = metaDataID;
            this.m_StateMetaDataName = metaDataName;
            this.m_StateDescription = description;
            this.m_StatePageURL = pageURL;
        }
      
        public int StateMetaDataID
        {
            get { return m_StateMetaDataID; }
            set { m_StateMetaDataID = value; }
        }

        public string StateMetaDataName
        {
            get { return m_StateMetaDataName; }
            set { m_StateMetaDataName = value; }
        }

        /// <summary>
        /// 狀態敘述
        /// </summary>
        public string StateDescription
        {
            get { return m_StateDescription; }
            set { m_StateDescription = value; }
        }

        public string StatePageURL
        {
            get { return m_StatePageURL; }
            set { m_StatePageURL = value; }
        }
    }
}
