/*
 * Lists, registers, edits and soft-deletes air quality meters. Each call opens its own short-lived
 * BemsEntities context on Helper.ConnectionString and returns an ActionResult instead of throwing.
 * Names act as a unique key: Add runs the private Exist check first, and Edit repeats the check
 * while excluding the row being edited. Remove never deletes a row; it disables it and appends a
 * timestamp to its name, so the constructor's Enabled filter hides it and its old name no longer
 * blocks the duplicate checks. Failures go to ViewModelExceptionHelper.Report and their message is
 * copied into the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix.ViewModels
{
    /// <summary>
    /// 공기질 측정기 뷰모델
    /// </summary>
    public class AirQualityMeterViewModel
    {
        /// <summary>
        /// 공기질 측정기 목록
        /// </summary>
        public List<AirQualityMeter> AirQualityMeters { get; }

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="searchWord">장비명 검색어</param>
        public AirQualityMeterViewModel(string searchWord = null)
        {
            AirQualityMeters = new List<AirQualityMeter>();

            using (var context = new BemsEntities(Helper.ConnectionString))
            {
                // Only rows with Enabled true are listed, so soft-deleted meters drop out. Rows
                // come back oldest first by CreateTime, and ToList runs the query before the
                // context is disposed.
                AirQualityMeters = (from w in context.AirQualityMeter
                    where (searchWord == null || w.AirQualityMeterName.Contains(searchWord)) && w.Enabled == true
                    orderby w.CreateTime
                    select w).ToList();
            }
        }

        /// <summary>
        /// 공기질 측정기 정보 추가
        /// </summary>
        /// <param name="airQualityMeter">공기질 측정기 정보</param>
        /// <returns></returns>
        public ActionResult Add(AirQualityMeter airQualityMeter)
        {
            // A successful save returns this result as constructed; only the duplicate and failure
            // branches set State and Message.
            var result = new ActionResult();

            // Exist uses its own context and also matches disabled rows, so a name is free only if
            // no row, active or soft-deleted, still carries it unchanged. If Exist's query fails
            // it returns false, and the insert is attempted anyway.
            if (!Exist(airQualityMeter.AirQualityMeterName))
            {
                using (var context = new BemsEntities(Helper.ConnectionString))
                {
                    try
                    {
                        // Whatever NewAirQualityMeter returns is the entity inserted, not
                        // necessarily the passed object.
                        context.AirQualityMeter.Add(airQualityMeter.NewAirQualityMeter());
                        context.SaveChanges();
                    }
                    catch (Exception ex)
                    {
                        ViewModelExceptionHelper.Report(ex, "공기질 측정기 등록");
                        result.State = ActionState.Other;
                        result.Message = ex.Message;
                    }
                }
            }
            else
            {
                // Nothing is written when the name is taken; DuplicatedName lets the caller tell
                // this apart from a database failure.
                result.State = ActionState.DuplicatedName;
                result.Message = "'" + airQualityMeter.AirQualityMeterName + "'은(는) 이미 목록에 있습니다.";
            }

            return result;
        }

        /// <summary>
        /// 공기질 측정기 정보 수정
        /// </summary>
        /// <param name="airQualityMeter">공기질 측정기 정보</param>
        /// <returns></returns>
        public ActionResult Edit(AirQualityMeter airQualityMeter)
        {
            var result = new ActionResult();

            using (var context = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // SingleOrDefault yields null when no row has this id and throws if more than
                    // one does; a throw lands in the catch below as ActionState.Other.
                    var entity = context.AirQualityMeter.Where(w => w.AirQualityMeterId == airQualityMeter.AirQualityMeterId).SingleOrDefault();
                    if (entity != null)
                    {
                        // Excluding the edited row's own id lets a meter keep its current name,
                        // while any other row with the requested name, enabled or disabled, blocks
                        // the change.
                        if (context.AirQualityMeter.Where(w => w.AirQualityMeterId != entity.AirQualityMeterId && w.AirQualityMeterName == airQualityMeter.AirQualityMeterName).Any())
                        {
                            result.State = ActionState.DuplicatedName;
                            result.Message = "'" + airQualityMeter.AirQualityMeterName + "'은(는) 이미 목록에 있습니다.";
                        }
                        else
                        {
                            // Only the fields below are copied; the stored id and CreateTime stay
                            // as they were. Because Enabled is copied too, an edit can re-enable a
                            // soft-deleted meter, which keeps its suffixed name unless a new one
                            // is given.
                            entity.BuildingId = airQualityMeter.BuildingId;
                            entity.AirQualityMeterName = airQualityMeter.AirQualityMeterName;
                            entity.Manufacturer = airQualityMeter.Manufacturer;
                            entity.ModelName = airQualityMeter.ModelName;
                            entity.Location = airQualityMeter.Location;
                            entity.CalibrationCycle = airQualityMeter.CalibrationCycle;
                            entity.ManagementLevel = airQualityMeter.ManagementLevel;
                            entity.MountedSensors = airQualityMeter.MountedSensors;
                            entity.Enabled = airQualityMeter.Enabled;
                            context.SaveChanges();
                        }
                    }
                    else
                    {
                        result.State = ActionState.EntityNotFound;
                        result.Message = "지정한 공기질 측정기 정보를 찾을 수 없습니다.";
                    }
                }
                catch (Exception ex)
                {
                    ViewModelExceptionHelper.Report(ex, "공기질 측정기 수정");
                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// 공기질 측정기 정보 삭제
        /// </summary>
        /// <param name="airQualityMeter">공기질 측정기 정보</param>
        /// <returns></returns>
        public ActionResult Remove(AirQualityMeter airQualityMeter)
        {
            return Remove(airQualityMeter.AirQualityMeterId);
        }

        /// <summary>
        /// 공기질 측정기 정보 삭제
        /// </summary>
        /// <param name="id">공기질 측정기 아이디</param>
        /// <returns></returns>
        public ActionResult Remove(Guid id)
        {
            var result = new ActionResult();

            using (var context = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    var entity = context.AirQualityMeter.Where(w => w.AirQualityMeterId == id).SingleOrDefault();
                    if (entity != null)
                    {
                        // The suffix is built from DateTime.Now to the millisecond, so "Boiler
                        // Room" becomes "Boiler Room (삭제:yyyyMMddHHmmssfff)" with the digits
                        // filled in. This frees the original name for Add and Edit.
                        entity.AirQualityMeterName = string.Format("{0} (삭제:{1:yyyyMMddHHmmssfff})", entity.AirQualityMeterName, DateTime.Now);
                        // Disabling is what removes the meter from the constructor's list; the row
                        // itself stays in the table.
                        entity.Enabled = false;
                        context.SaveChanges();
                    }
                    else
                    {
                        result.State = ActionState.EntityNotFound;
                        result.Message = "지정한 공기질 측정기 정보를 찾을 수 없습니다.";
                    }
                }
                catch (Exception ex)
                {
                    ViewModelExceptionHelper.Report(ex, "공기질 측정기 삭제");
                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// 공기질 측정기명 존재여부 확인
        /// </summary>
        /// <param name="name">공기질 측정기명</param>
        /// <returns>true: 이미 존재, false: 없음</returns>
        private bool Exist(string name)
        {
            using (var context = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // The comparison is an exact name match across all rows, disabled ones
                    // included.
                    if (context.AirQualityMeter.Where(a => a.AirQualityMeterName == name).Any())
                        return true;
                }
                catch (Exception ex)
                {
                    // A failed query is reported but not rethrown, so control falls through to
                    // return false.
                    ViewModelExceptionHelper.Report(ex, "공기질 측정기 중복 확인");
                }
            }

            return false;
        }
    }
}
