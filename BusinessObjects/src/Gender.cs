/*
 * Pairs a gender id, fixed at construction, with a name that can be changed afterwards.
 */
namespace BusinessObjects
{
    public class Gender
    {
        #region Public Constructor
        public Gender(byte genderId, string name)
        {
            GenderId = genderId;
            Name = name;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Readonly, so only the constructor assigns it.
        /// </summary>
        public readonly byte GenderId;

        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }        
        #endregion
    }
}
