/*
 * Lists, registers, edits and soft-deletes heat meters, each call opening its own BemsEntities
 * context and returning an ActionResult instead of throwing. Names are kept unique: Add runs the
 * private Exist check first, and Edit checks the name against every other row. Remove disables a
 * row and renames it with a timestamp suffix, so it leaves the constructor's list and frees its
 * name. Add also copies the generated id back to the passed object. Failures go to
 * ViewModelExceptionHelper.Report, and their message is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix.ViewModels
{
    /// <summary>
    /// 열량계 뷰모델
    /// </summary>
    public class CalorimeterViewModel
    {
        /// <summary>
        /// 열량계 목록
        /// </summary>
        public List<Calorimeter> Calorimeters { get; }

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="searchWord">장비명 검색어</param>
        public CalorimeterViewModel(string searchWord = null)
        {
            Calorimeters = new List<Calorimeter>();

            using (var context = new BemsEntities(Helper.ConnectionString))
            {
                // Only enabled heat meters are listed, oldest first by CreateTime; ToList
                // materialises them before the context closes.
                Calorimeters = (from w in context.Calorimeter
                    where (searchWord == null || w.CalorimeterName.Contains(searchWord)) && w.Enabled == true
                    orderby w.CreateTime
                    select w).ToList();
            }
        }

        /// <summary>
        /// 열량계 정보 추가
        /// </summary>
        /// <param name="calorimeter">열량계 정보</param>
        /// <returns></returns>
        public ActionResult Add(Calorimeter calorimeter)
        {
            var result = new ActionResult();

            // Exist matches disabled rows too and returns false if its own query fails, in which
            // case the insert is still attempted.
            if (!Exist(calorimeter.CalorimeterName))
            {
                using (var context = new BemsEntities(Helper.ConnectionString))
                {
                    try
                    {
                        var entity = calorimeter.NewCalorimeter();
                        context.Calorimeter.Add(entity);
                        // SaveChanges must run first because the id copied back below is read from
                        // the saved entity. If it throws, the passed object's CalorimeterId is
                        // left unchanged.
                        context.SaveChanges();

                        // API로 만들어진 ActionResult에도 포함시키기 위해 다시 대입한다.
                        calorimeter.CalorimeterId = entity.CalorimeterId;
                    }
                    catch (Exception ex)
                    {
                        ViewModelExceptionHelper.Report(ex, "열량계 등록");
                        result.State = ActionState.Other;
                        result.Message = ex.Message;
                    }
                }
            }
            else
            {
                result.State = ActionState.DuplicatedName;
                result.Message = "'" + calorimeter.CalorimeterName + "'은(는) 이미 목록에 있습니다.";
            }

            return result;
        }

        /// <summary>
        /// 열량계 정보 수정
        /// </summary>
        /// <param name="calorimeter">열량계 정보</param>
        /// <returns></returns>
        public ActionResult Edit(Calorimeter calorimeter)
        {
            var result = new ActionResult();

            using (var context = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // SingleOrDefault yields null for an unknown id, leading to EntityNotFound;
                    // more than one match throws and becomes ActionState.Other.
                    var entity = context.Calorimeter.Where(w => w.CalorimeterId == calorimeter.CalorimeterId).SingleOrDefault();
                    if (entity != null)
                    {
                        // The edited row's own id is excluded so the meter can keep its current
                        // name. Any other row with that name, soft-deleted or not, blocks the
                        // edit.
                        if (context.Calorimeter.Where(w => w.CalorimeterId != entity.CalorimeterId && w.CalorimeterName == calorimeter.CalorimeterName).Any())
                        {
                            result.State = ActionState.DuplicatedName;
                            result.Message = "'" + calorimeter.CalorimeterName + "'은(는) 이미 목록에 있습니다.";
                        }
                        else
                        {
                            // Only the fields below are copied, including the district heating use
                            // flag and rate plan id. The stored id and CreateTime are kept, and
                            // copying Enabled can re-enable a soft-deleted heat meter.
                            entity.BuildingId = calorimeter.BuildingId;
                            entity.CalorimeterName = calorimeter.CalorimeterName;
                            entity.Manufacturer = calorimeter.Manufacturer;
                            entity.ModelName = calorimeter.ModelName;
                            entity.Location = calorimeter.Location;
                            entity.CalibrationCycle = calorimeter.CalibrationCycle;
                            entity.ManagementLevel = calorimeter.ManagementLevel;
                            entity.DistrictHeatingUse = calorimeter.DistrictHeatingUse;
                            entity.DistrictHeatingRatePlanId = calorimeter.DistrictHeatingRatePlanId;
                            entity.Enabled = calorimeter.Enabled;
                            context.SaveChanges();
                        }
                    }
                    else
                    {
                        result.State = ActionState.EntityNotFound;
                        result.Message = "지정한 열량계 정보를 찾을 수 없습니다.";
                    }
                }
                catch (Exception ex)
                {
                    ViewModelExceptionHelper.Report(ex, "열량계 수정");
                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// 열량계 정보 삭제
        /// </summary>
        /// <param name="calorimeter">열량계 정보</param>
        /// <returns></returns>
        public ActionResult Remove(Calorimeter calorimeter)
        {
            return Remove(calorimeter.CalorimeterId);
        }

        /// <summary>
        /// 열량계 정보 삭제
        /// </summary>
        /// <param name="id">열량계 아이디</param>
        /// <returns></returns>
        public ActionResult Remove(Guid id)
        {
            var result = new ActionResult();

            using (var context = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    var entity = context.Calorimeter.Where(w => w.CalorimeterId == id).SingleOrDefault();
                    if (entity != null)
                    {
                        // The name gets a millisecond timestamp from DateTime.Now in the form
                        // "Name (삭제:yyyyMMddHHmmssfff)", so the original name passes later
                        // duplicate checks.
                        entity.CalorimeterName = string.Format("{0} (삭제:{1:yyyyMMddHHmmssfff})", entity.CalorimeterName, DateTime.Now);
                        // Disabling hides the heat meter from the constructor's list without
                        // removing the row.
                        entity.Enabled = false;
                        context.SaveChanges();
                    }
                    else
                    {
                        result.State = ActionState.EntityNotFound;
                        result.Message = "지정한 열량계 정보를 찾을 수 없습니다.";
                    }
                }
                catch (Exception ex)
                {
                    ViewModelExceptionHelper.Report(ex, "열량계 삭제");
                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// 열량계명 존재여부 확인
        /// </summary>
        /// <param name="name">열량계명</param>
        /// <returns>true: 이미 존재, false: 없음</returns>
        private bool Exist(string name)
        {
            using (var context = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // The comparison is an exact match on the name across all rows, enabled or
                    // not.
                    if (context.Calorimeter.Where(a => a.CalorimeterName == name).Any())
                        return true;
                }
                catch (Exception ex)
                {
                    // The error is reported but swallowed, so Exist returns false and Add goes
                    // ahead.
                    ViewModelExceptionHelper.Report(ex, "열량계 중복 확인");
                }
            }

            return false;
        }
    }
}
