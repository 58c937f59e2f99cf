/*
 * Holds the list and count of unassigned enrollments for the signed-in operator, plus the
 * enrollment the user selected and its status items, all loaded through the enrollment service.
 * Access depends on the operator's enrollment right being exactly Read. Without it, loading is
 * skipped and Initialize forces the count to zero, which hides the indicator. The count is
 * mirrored into the operator object so a later Initialize can restore it without a service call.
 */
using Nevron.Nov.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Enrollments;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Enrollments
{
	public class EnrollmentIndicatorViewModel : ViewModelBase
	{
		public bool HasAccess => ApplicationContext.SmartService.Operator.EnrollmentRight == AccessSimpleRights.Read;
		public bool Visible => EnrollmentCount > 0;
		public bool IsEnrollmentSelected
		{
			get => GetProperty<bool>();
			set => SetProperty(value);
		}
		public EnrollmentModel SelectedEnrollment
		{
			get => GetProperty<EnrollmentModel>();
			set
			{
				SetProperty(value);
				// Keeps the flag in step with the selection, so a null selection clears it.
				IsEnrollmentSelected = value != null;
			}
		}
		public int EnrollmentCount
		{
			get => GetProperty<int>();
			set
			{
				SetProperty(value);
				// Visible is computed from the count, so its change has to be raised here by hand.
				OnPropertyChanged(nameof(Visible));
				ApplicationContext.SmartService.Operator.EnrollmentCount = value;
			}
		}
		public IList<EnrollmentModel> UnassignedEnrollments
		{
			get => GetProperty<IList<EnrollmentModel>>();
			private set
			{
				SetProperty(value);
				// Replacing the list resets the count to its size. In-place edits to the list do
				// not, which is why deletion decrements the count separately.
				EnrollmentCount = value.Count();
			}
		}
		public IEnumerable<StatusItemModel> SelectedEnrollmentStatus
		{
			get => GetProperty<IEnumerable<StatusItemModel>>();
			set => SetProperty(value);
		}
		public async Task LoadEnrollmentsAsync(CancellationToken cancellationToken)
		{
			if (HasAccess)
			{
				if (UnassignedEnrollments == null)
				{
					UnassignedEnrollments = new List<EnrollmentModel>();
				}
				UnassignedEnrollments = (await ApplicationContext.EnrollmentService.GetListAsync(cancellationToken)).ToList();
			}
		}
		public async Task LoadFullStatusAsync(CancellationToken cancellationToken)
		{
			// Needs SelectedEnrollment to be set, because the status is fetched by its MAC
			// address.
			SelectedEnrollmentStatus = await ApplicationContext.EnrollmentService.GetStatusAsync(SelectedEnrollment.MacAddress, cancellationToken);
		}
		public async Task LoadEnrollmentCountAsync(CancellationToken cancellationToken)
		{
			EnrollmentCount = await ApplicationContext.EnrollmentService.GetEnrollmentCountAsync(cancellationToken);
		}
		public async Task DeleteEnrollmentAsync(CancellationToken cancellationToken)
		{
			if (await ApplicationContext.EnrollmentService.DeleteAsync(SelectedEnrollment.MacAddress, cancellationToken))
			{
				EnrollmentModel enrollmentModel = UnassignedEnrollments.FirstOrDefault((EnrollmentModel q) => q.Id == SelectedEnrollment.Id);
				UnassignedEnrollments.Remove(enrollmentModel);
				EnrollmentCount--;
			}
		}
		public void Initialize()
		{
			if (HasAccess)
			{
				EnrollmentCount = ApplicationContext.Current.SmartService.Operator.EnrollmentCount.GetValueOrDefault();
			}
			else
			{
				EnrollmentCount = 0;
			}
		}
	}
}
