/*
 * Gives callers access to gender records through one shared instance that is created on first use.
 * Each method passes its arguments unchanged to GenderDataObject.Instance and returns what that
 * call returns. Any exception goes to the inherited HandleException and is then rethrown.
 */
using System;

using BusinessObjects;
using BusinessObjects.Collections;
using BusinessObjects.Filters;

using DataAccessLayer;

namespace BusinessLogicLayer
{
	public sealed class GenderManager : Manager
	{
		#region Member Variables

		/// <summary>
		/// Marked volatile so that a thread reading it outside the lock sees either null or a fully
		/// constructed object.
		/// </summary>
		private static volatile GenderManager instance;
		private static object syncRoot = new object();

		#endregion Member Variables

		#region Instance Creation

		private GenderManager()
		{
		}

		public static GenderManager Instance
		{
			get
			{
				if (instance == null)
				{
					lock (syncRoot)
					{
						// Checked again under the lock because a second thread that waited on
						// syncRoot would otherwise create another instance.
						if (instance == null)
						{
							instance = new GenderManager();
						}
					}
				}

				return instance;
			}
		}

		#endregion Instance Creation

		#region Methods

		public Int16 AddGender(Byte genderId, String name)
		{
			try
			{
				return GenderDataObject.Instance.AddGender(genderId, name);
			}
			catch (Exception exp)
			{
				HandleException(exp);
				// A bare throw keeps the original stack trace, so callers still see the failure
				// after HandleException runs.
				throw;
			}
		}

		public void UpdateGender(Gender gender)
		{
			try
			{
				GenderDataObject.Instance.UpdateGender(gender);
			}
			catch (Exception exp)
			{
				HandleException(exp);
				throw;
			}
		}

		public void DeleteGender(Byte genderId)
		{
			try
			{
				GenderDataObject.Instance.DeleteGender(genderId);
			}
			catch (Exception exp)
			{
				HandleException(exp);
				throw;
			}
		}

		public Gender GetGender(Byte genderId)
		{
			try
			{
				return GenderDataObject.Instance.GetGender(genderId);
			}
			catch (Exception exp)
			{
				HandleException(exp);
				throw;
			}
		}

		public GenderCollection GetGenders(GenderFilter filter)
		{
			try
			{
				return GenderDataObject.Instance.GetGenders(filter);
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
