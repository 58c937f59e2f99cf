/*
 * Declares the holiday operations callers can request: add, edit and clone from a HolidayDTO,
 * delete or fetch one by string id, and list all. Each takes sdKey first and returns an IAsyncData
 * of IRestResponse.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface IHolidayService
    {
        IAsyncData<IRestResponse> AddHoliday(Guid sdKey, HolidayDTO h);

        IAsyncData<IRestResponse> EditHoliday(Guid sdKey, HolidayDTO h);

        IAsyncData<IRestResponse> CloneHoliday(Guid sdKey, HolidayDTO h);

        IAsyncData<IRestResponse> DeleteHoliday(Guid sdKey, string holidayId);

        IAsyncData<IRestResponse> GetHolidayById(Guid sdKey, string holidayId);

        IAsyncData<IRestResponse> GetHolidayList(Guid sdKey);
    }
}
