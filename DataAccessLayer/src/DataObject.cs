/*
 * Lazily builds one SqlServerDataAccessor on the first read of DataAccessor and returns that same
 * instance afterwards, guarded by a double-checked lock.
 */
using businessObjects = BusinessObjects;

namespace DataAccessLayer
{
    internal static class DataObject
    {
        private static volatile IDataAccessor dataAccessor;
        private static object syncRoot = new object();

        public static IDataAccessor DataAccessor
        {
            get
            {
                if (dataAccessor == null)
                {
                    lock (syncRoot)
                    {
                        // Rechecked under the lock, since another thread may have set it while
                        // this one waited.
                        if (dataAccessor == null)
                            dataAccessor = new SqlServerDataAccessor();                            
                    }
                }

                return dataAccessor;            
            }
        }
    }
}
