/*
 * Manages job codes through one shared instance that is created on first use; each job code is
 * tied to an organisation id when it is added. Besides add, update, delete and lookups, it can
 * disable and enable a job code by id. Every method forwards its call to
 * JobCodeDataObject.Instance, and the only check made here is that UpdateJobCode refuses a null
 * job code. Exceptions pass through the inherited HandleException and are rethrown to the caller.
 */
using System;

using BusinessObjects;
using BusinessObjects.Collections;
using BusinessObjects.Filters;

using DataAccessLayer;

namespace BusinessLogicLayer
{
	public sealed class JobCodeManager : Manager
	{
		#region Member Variables

		private static volatile JobCodeManager instance;
		private static object syncRoot = new object();

		#endregion Member Variables

		#region Instance Creation

		private JobCodeManager()
		{
		}

		public static JobCodeManager Instance
		{
			get
			{
				if (instance == null)
				{
					// Double-checked locking: the lock is taken only while instance is still null,
					// and the repeated test inside it stops two racing threads from each creating
					// an instance.
					lock (syncRoot)
					{
						if (instance == null)
						{
							instance = new JobCodeManager();
						}
					}
				}

				return instance;
			}
		}

		#endregion Instance Creation

		#region Methods

		public long AddJobCode(String code, String name, int organisationId)
		{
			try
			{
				return JobCodeDataObject.Instance.AddJobCode(code, name, organisationId);
			}
			catch (Exception exp)
			{
				HandleException(exp);
				throw;
			}
		}

		public void UpdateJobCode(JobCode jobCode)
		{
			try
			{
				if (jobCode == null)
				{
					// Thrown inside the try, so this argument error also reaches HandleException
					// before it is rethrown.
					throw new ArgumentNullException("jobCode");
				}

				JobCodeDataObject.Instance.UpdateJobCode(jobCode);
			}
			catch (Exception exp)
			{
				HandleException(exp);
				throw;
			}
		}

		public void DeleteJobCode(long jobCodeId)
		{
			try
			{
				JobCodeDataObject.Instance.DeleteJobCode(jobCodeId);
			}
			catch (Exception exp)
			{
				HandleException(exp);
				throw;
			}
		}

		public JobCode GetJobCode(long jobCodeId)
		{
			try
			{
				return JobCodeDataObject.Instance.GetJobCode(jobCodeId);
			}
			catch (Exception exp)
			{
				HandleException(exp);
				throw;
			}
		}

		public JobCodeCollection GetJobCodes(JobCodeFilter filter)
		{
			try
			{
				return JobCodeDataObject.Instance.GetJobCodes(filter);
			}
			catch (Exception exp)
			{
				HandleException(exp);
				throw;
			}
		}

		public void DisableJobCode(long jobCodeId)
		{
			try
			{
				JobCodeDataObject.Instance.DisableJobCode(jobCodeId);
			}
			catch (Exception exp)
			{
				HandleException(exp);
				throw;
			}
		}

		public void EnableJobCode(long jobCodeId)
		{
			try
			{
				JobCodeDataObject.Instance.EnableJobCode(jobCodeId);
			}
			catch (Exception exp)
			{
				HandleException(exp);
				throw;
			}
		}

		#endregion Methods
	}
}
