using System;
using System.Linq;
using DataAccessLayer;
using BusinessObjects.Collections;
using BusinessObjects.Filters; 

namespace BusinessLogicLayer
{
	/// <summary>
	/// Manager for organisations. Each call goes to OrganisationDataObject, logs any failure
	/// through HandleException, and rethrows it.
	/// </summary>
	public sealed class OrganisationManager : Manager
	{
		#region Constructors

		/// <summary>
		/// Private constructor.
		/// </summary>
		private OrganisationManager()
		{

		}

		#endregion

		#region Singleton

		private static object syncRoot = new Object();
		private static volatile OrganisationManager instance;

		/// <summary>
		/// Gets the singleton Instance of OrganisationManager.
		/// </summary>
		public static OrganisationManager Instance
		{
			get
			{
				if(instance == null)
				{
					// Double-checked creation: the second null check stops two threads that passed
					// the first check from each creating an instance.
					lock(syncRoot)
					{
						if (instance == null)
						{  
							instance = new OrganisationManager();  
						}
					}
				}

				return instance;
			}
		}

		#endregion
 
		#region Public Methods

		/// <summary>
		/// To add an organisation.
		/// </summary>
		/// <param name="name"></param>
		/// <returns>organisationId that was added</returns>
		public int AddOrganisation(string name)
		{
			try
			{
				return OrganisationDataObject.Instance.AddOrganisation(name);
			}
			catch(Exception ex)
			{
				HandleException(ex);
				throw;
			}
		}

		/// <summary>
		/// To update an organisation.
		/// </summary>
		/// <param name="organisation"></param>
		public void UpdateOrganisation(BusinessObjects.Organisation organisation)
		{
			try
			{
				OrganisationDataObject.Instance.UpdateOrganisation(organisation);
			}
			catch(Exception ex)
			{
				HandleException(ex);
				throw;
			}
		}

		/// <summary>
		/// To delete an organisation. Organisation will be marked as isHide without actually deleted from db.
		/// </summary>
		/// <param name="organisationId"></param>
		public void DeleteOrganisation(int organisationId)
		{
			try
			{
				// The data call is expected to hide the organisation rather than remove the row.
				OrganisationDataObject.Instance.DeleteOrganisation(organisationId);
			}
			catch(Exception ex)
			{
				HandleException(ex);
				throw;
			}
		}

		/// <summary>
		/// To get multiple organisations based on the filter.
		/// </summary>
		/// <param name="filter"></param>
		/// <returns></returns>
		public OrganisationCollection GetOrganisations(OrganisationFilter filter)
		{
			try
			{
				return OrganisationDataObject.Instance.GetOrganisations(filter);
			}
			catch(Exception ex)
			{
				HandleException(ex);
				throw;
			}
		}

		/// <summary>
		/// To get an organisation by organisationId.
		/// </summary>
		/// <param name="organisationId"></param>
		/// <returns></returns>
		public BusinessObjects.Organisation GetOrganisation(int organisationId)
		{
			try
			{
				return OrganisationDataObject.Instance.GetOrganisation(organisationId);
			}
			catch(Exception ex)
			{
				HandleException(ex);
				throw;
			}
		}

		/// <summary>
		/// To disable an organisation.
		/// </summary>
		/// <param name="organisationId"></param>
		public void DisableOrganisation(int organisationId)
		{
			try
			{
				// Disabling is a separate action from deleting. Each call goes to its own data
				// method.
				OrganisationDataObject.Instance.DisableOrganisation(organisationId);
			}
			catch(Exception ex)
			{
				HandleException(ex);
				throw;
			}
		}

		/// <summary>
		/// To enable an organisation.
		/// </summary>
		/// <param name="organisationId"></param>
		public void EnableOrganisation(int organisationId)
		{
			try
			{
				OrganisationDataObject.Instance.EnableOrganisation(organisationId);
			}
			catch(Exception ex)
			{
				HandleException(ex);
				throw;
			}
		}

		#endregion
	}
}
