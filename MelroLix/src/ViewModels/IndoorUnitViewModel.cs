/*
 * Lists, adds, edits and soft-deletes indoor units in the BemsEntities store, and each method
 * opens its own short-lived context with Helper.ConnectionString. The constructor loads only
 * enabled units whose name contains the search word, oldest first. Add, Edit and Remove return an
 * ActionResult whose State and Message are set only on failure; a default result means success.
 * Exceptions go to ViewModelExceptionHelper and come back as ActionState.Other instead of being
 * thrown. Names are checked against all rows, disabled ones included, which is why Remove renames
 * a unit before disabling it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix.ViewModels
{
    public class IndoorUnitViewModel
    {
        public List<IndoorUnit> IndoorUnits { get; }

        public IndoorUnitViewModel(string searchWord = null)
        {
            IndoorUnits = new List<IndoorUnit>();
            searchWord = searchWord ?? string.Empty;
            using (var ctx = new BemsEntities(Helper.ConnectionString))
            {
                IndoorUnits = ctx.IndoorUnit
                    .Where(w => w.IndoorUnitName.Contains(searchWord))
                    .Where(w => w.Enabled == true)
                    .OrderBy(o => o.CreateTime)
                    .ToList();
            }
        }

        public ActionResult Add(IndoorUnit indoorUnit)
        {
            ActionResult result = new ActionResult();
            // Exist runs in its own context before the insert. If its query throws, it reports the
            // error and returns false, so the insert goes ahead and any database error lands in
            // the catch below.
            if (!Exist(indoorUnit.IndoorUnitName))
            {
                using (var ctx = new BemsEntities(Helper.ConnectionString))
                {
                    try
                    {
                        ctx.IndoorUnit.Add(indoorUnit.NewIndoorUnit());
                        ctx.SaveChanges();
                    }
                    catch (Exception ex)
                    {
                        ViewModelExceptionHelper.Report(ex, "에어컨 실내기 등록");
                        result.State = ActionState.Other;
                        result.Message = ex.Message;
                    }
                }
            }
            else
            {
                result.State = ActionState.DuplicatedName;
                result.Message = $"'{indoorUnit.IndoorUnitName}'은(는) 이미 목록에 있습니다.";
            }
            return result;
        }

        public ActionResult Edit(IndoorUnit indoorUnit)
        {
            ActionResult result = new ActionResult();
            using (var ctx = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // SingleOrDefault throws if more than one row has this id, and the catch turns
                    // that into ActionState.Other.
                    var entity = ctx.IndoorUnit.Where(w => w.IndoorUnitId == indoorUnit.IndoorUnitId).SingleOrDefault();
                    if (entity != null)
                    {
                        // The unit being edited is left out of the check, so saving it under its
                        // current name passes. Disabled units still count.
                        var exists = ctx.IndoorUnit.Where(w => w.IndoorUnitId != entity.IndoorUnitId).Where(w => w.IndoorUnitName == indoorUnit.IndoorUnitName).Any();
                        if (!exists)
                        {
                            // Every editable column is copied, Enabled included, so an edit can
                            // also disable a unit. IndoorUnitId and CreateTime keep their stored
                            // values.
                            entity.BuildingId = indoorUnit.BuildingId;
                            entity.IndoorUnitName = indoorUnit.IndoorUnitName;
                            entity.UnitCode = indoorUnit.UnitCode;
                            entity.Manufacturer = indoorUnit.Manufacturer;
                            entity.ModelName = indoorUnit.ModelName;
                            entity.Location = indoorUnit.Location;
                            entity.Enabled = indoorUnit.Enabled;
                            entity.PowerMeterId = indoorUnit.PowerMeterId;
                            entity.GasMeterId = indoorUnit.GasMeterId;
                            entity.IndoorUnitControllerId = indoorUnit.IndoorUnitControllerId;
                            ctx.SaveChanges();
                        }
                        else
                        {
                            result.State = ActionState.DuplicatedName;
                            result.Message = $"'{indoorUnit.IndoorUnitName}'은(는) 이미 목록에 있습니다.";
                        }
                    }
                    else
                    {
                        result.State = ActionState.EntityNotFound;
                        result.Message = "지정한 에어컨 실내기 정보를 찾을 수 없습니다.";
                    }
                }
                catch (Exception ex)
                {
                    ViewModelExceptionHelper.Report(ex, "에어컨 실내기 수정");
                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }
            return result;
        }

        public ActionResult Remove(IndoorUnit indoorUnit)
        {
            // This delegates by id, so only IndoorUnitId of the passed unit is used.
            return Remove(indoorUnit.IndoorUnitId);
        }

        public ActionResult Remove(Guid id)
        {
            ActionResult result = new ActionResult();
            using (var ctx = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    var entity = ctx.IndoorUnit.Where(w => w.IndoorUnitId == id).SingleOrDefault();
                    if (entity != null)
                    {
                        // Soft delete: the deletion time is appended in yyyyMMddHHmmssfff form,
                        // down to the millisecond. This frees the original name for Add and Edit,
                        // whose checks also see disabled rows, and keeps the names from repeated
                        // deletions apart. Setting Enabled to false hides the row from the
                        // constructor's list.
                        entity.IndoorUnitName = $"{entity.IndoorUnitName} (삭제:{DateTime.Now:yyyyMMddHHmmssfff})";
                        entity.Enabled = false;
                        ctx.SaveChanges();
                    }
                    else
                    {
                        result.State = ActionState.EntityNotFound;
                        result.Message = "지정한 에어컨 실내기 정보를 찾을 수 없습니다.";
                    }
                }
                catch (Exception ex)
                {
                    ViewModelExceptionHelper.Report(ex, "에어컨 실내기 삭제");
                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }
            return result;
        }

        private bool Exist(string name)
        {
            using (var ctx = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // The name must match exactly, and rows count whether they are enabled or not.
                    if (ctx.IndoorUnit.Any(a => a.IndoorUnitName == name))
                    {
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    ViewModelExceptionHelper.Report(ex, "에어컨 실내기 중복 확인");
                }
            }
            return false;
        }
    }
}
