/*
 * Maintains the list of geothermal systems: it loads enabled ones matching a search word, and
 * adds, edits and soft-deletes rows. Each operation opens and disposes its own context. Name
 * uniqueness is checked against all rows, enabled or not, by Exist for Add and by an inline query
 * for Edit. Because of that, Remove renames the row with a timestamp suffix as it disables it, so
 * a new system can reuse the old name. Results are returned as an ActionResult that is changed
 * only on a duplicate name, a missing row or an exception, which is also reported through
 * ViewModelExceptionHelper.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core;
using System.Linq;

namespace MelroLix.ViewModels
{
    public class GeothermalViewModel
    {
        public List<Geothermal> Geothermals { get; }

        public GeothermalViewModel(string searchWord = null)
        {
            this.Geothermals = new List<Geothermal>();

            using (var dc = new BemsEntities(Helper.ConnectionString))
            {
                // The list is materialized before the context closes, ordered by creation time;
                // disabled and removed rows are filtered out here.
                this.Geothermals = dc.Geothermal.Where(w => w.GeothermalName.Contains(searchWord ?? string.Empty)).Where(w => w.Enabled ==true).OrderBy(o => o.CreateTime).ToList();
            }
        }

        public ActionResult Add(Geothermal geothermal)
        {
            var result = new ActionResult();

            // The duplicate check uses a separate context. When its query fails, the error is
            // reported and false comes back, so Add goes on to the insert.
            if (!this.Exist(geothermal.GeothermalName))
            {
                using (var dc = new BemsEntities(Helper.ConnectionString))
                {
                    try
                    {
                        // The object built by NewGeothermal is inserted rather than the argument.
                        dc.Geothermal.Add(geothermal.NewGeothermal());
                        dc.SaveChanges();
                    }
                    catch(Exception ex)
                    {
                        ViewModelExceptionHelper.Report(ex, "지열 시스템 등록");
                        result.State = ActionState.Other;
                        result.Message = ex.Message;
                    }
                }
            }
            else
            {
                result.State = ActionState.DuplicatedName;
                result.Message = Translation.ItemAlreadyMessage + " '" + geothermal.GeothermalName + "'";
            }

            return result;
        }

        public ActionResult Edit(Geothermal geothermal)
        {
            var result = new ActionResult();

            using (var dc = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    var entity = dc.Geothermal.Where(w => w.GeothermalId == geothermal.GeothermalId).SingleOrDefault();

                    if (entity != null)
                    {
                        // The duplicate test skips the row itself, so saving with an unchanged
                        // name passes, while a name held by any other row, including a removed
                        // one, fails.
                        if (dc.Geothermal.Where(w => w.GeothermalId != entity.GeothermalId).Where(w => w.GeothermalName == geothermal.GeothermalName).Any())
                        {
                            result.State = ActionState.DuplicatedName;
                            result.Message = Translation.ItemAlreadyMessage + " '" + geothermal.GeothermalName + "'";
                        }
                        else
                        {
                            // Only the building, name, heat pump count and enabled flag are
                            // overwritten. Other stored fields keep their values, and Enabled set
                            // to true revives a removed row with its suffixed name.
                            entity.BuildingId = geothermal.BuildingId;
                            entity.GeothermalName = geothermal.GeothermalName;
                            entity.HeatPumpCount = geothermal.HeatPumpCount;
                            entity.Enabled = geothermal.Enabled;

                            dc.SaveChanges();
                        }
                    }
                    else
                    {
                        result.State = ActionState.EntityNotFound;
                        result.Message = Translation.ItemNotFoundMessage;
                    }
                }
                catch (Exception ex)
                {
                    ViewModelExceptionHelper.Report(ex, "지열 시스템 수정");
                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }

            return result;
        }

        public ActionResult Remove(Geothermal geothermal)
        {
            return this.Remove(geothermal.GeothermalId);
        }

        public ActionResult Remove(Guid id)
        {
            var result = new ActionResult();

            using (var dc = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    var entity = dc.Geothermal.Where(w => w.GeothermalId == id).SingleOrDefault();

                    if (entity != null)
                    {
                        // This is a soft delete. The name gets a suffix with the local time to the
                        // millisecond in yyyyMMddHHmmssfff form, and the row is disabled but stays
                        // in the table.
                        entity.GeothermalName = $"{entity.GeothermalName} (삭제:{DateTime.Now:yyyyMMddHHmmssfff})";
                        entity.Enabled = false;
                        dc.SaveChanges();
                    }
                    else
                    {
                        result.State = ActionState.EntityNotFound;
                        result.Message = Translation.ItemNotFoundMessage;
                    }
                }
                catch (Exception ex)
                {
                    ViewModelExceptionHelper.Report(ex, "지열 시스템 삭제");
                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }

            return result;
        }

        private bool Exist(string name)
        {
            using (var dc = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // The exact-name match counts disabled rows as well, which is why removed rows
                    // must carry a changed name.
                    return dc.Geothermal.Any(a => a.GeothermalName == name);
                }
                catch(Exception ex)
                {
                    ViewModelExceptionHelper.Report(ex, "지열 시스템 중복 확인");
                }
            }
            return false;
        }

    }
}
