/*
 * Lists, registers, edits and soft-deletes solar system rows, opening a short-lived BemsEntities
 * context for each call. The constructor loads the enabled rows whose name contains the search
 * word, oldest first. Add, Edit and Remove each return an ActionResult. Its State and Message are
 * set only for a duplicate name, a missing row or a caught exception, and every caught exception
 * is also passed to ViewModelExceptionHelper.Report. Removal disables and renames the row instead
 * of deleting it, and the name checks compare against every row, disabled ones included.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelroLix.ZeroEnergy;

namespace MelroLix.ViewModels
{
    public class SolarViewModel
    {
        public List<Solar> Solars { get; }

        public SolarViewModel(string searchWord = null)
        {
            Solars = new List<Solar>();
            searchWord = searchWord ?? string.Empty;
            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                // ToList runs the query before the context is disposed, so Solars holds
                // materialized entities that no longer track changes. A database error here is not
                // caught and escapes the constructor.
                Solars = db.Solar
                    .Where(w => w.SolarName.Contains(searchWord))
                    .Where(w => w.Enabled == true)
                    .OrderBy(o => o.CreateTime)
                    .ToList();
            }
        }

        public ActionResult Add(Solar solar)
        {
            var result = new ActionResult();

            // Exist opens its own context and finishes before the insert context opens, so the
            // check and the insert are two separate round trips rather than one unit.
            if (!Exist(solar.SolarName))
            {
                using (var db = new BemsEntities(Helper.ConnectionString))
                {
                    try
                    {
                        // The entity built by NewSolar is the one inserted; the argument object is
                        // not attached to the context.
                        db.Solar.Add(solar.NewSolar());
                        db.SaveChanges();
                    }
                    catch (Exception ex)
                    {
                        ViewModelExceptionHelper.Report(ex, "태양광 시스템 등록");

                        result.State = ActionState.Other;
                        result.Message = ex.Message;
                    }
                }
            }
            else
            {
                result.State = ActionState.DuplicatedName;
                result.Message = Translation.ItemAlreadyMessage + " '" + solar.SolarName + "'";
            }

            return result;
        }

        public ActionResult Edit(Solar solar)
        {
            var result = new ActionResult();

            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    var entity = db.Solar.Where(w => w.SolarId == solar.SolarId).SingleOrDefault();
                    if (entity != null)
                    {
                        // Leaving out the row's own id lets an edit keep its current name. Any
                        // other row with the same name, enabled or not, blocks the edit with
                        // DuplicatedName.
                        var exist = db.Solar
                            .Where(w => w.SolarId != entity.SolarId)
                            .Where(w => w.SolarName == solar.SolarName)
                            .Any();
                        if (!exist)
                        {
                            entity.BuildingId = solar.BuildingId;
                            entity.SolarTypeId = solar.SolarTypeId;
                            entity.SolarName = solar.SolarName;
                            entity.InverterCount = solar.InverterCount;
                            // Enabled is copied along with the other fields, so an edit can
                            // disable or re-enable a row without changing its name.
                            entity.Enabled = solar.Enabled;
                            db.SaveChanges();
                        }
                        else
                        {
                            result.State = ActionState.DuplicatedName;
                            result.Message = Translation.ItemAlreadyMessage + " '" + solar.SolarName + "'";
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
                    ViewModelExceptionHelper.Report(ex, "태양광 시스템 수정");

                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }

            return result;
        }

        public ActionResult Remove(Solar solar)
        {
            return Remove(solar.SolarId);
        }

        public ActionResult Remove(Guid id)
        {
            var result = new ActionResult();

            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    var solars = db.Solar.Where(w => w.SolarId == id).SingleOrDefault();
                    if (solars != null)
                    {
                        // Appending a timestamp down to milliseconds frees the original name for
                        // reuse. Exist and the Edit check also match names on disabled rows, so a
                        // removed row would otherwise block that name for good.
                        solars.SolarName += string.Format(" (삭제:{0:yyyyMMddHHmmssfff})", DateTime.Now);
                        solars.Enabled = false;
                        db.SaveChanges();
                    }
                    else
                    {
                        result.State = ActionState.EntityNotFound;
                        result.Message = Translation.ItemNotFoundMessage;
                    }
                }
                catch (Exception ex)
                {
                    ViewModelExceptionHelper.Report(ex, "태양광 시스템 삭제");

                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true when any row, enabled or disabled, has exactly this name. If the query
        /// throws, the error is reported and false is returned, so Add goes on and tries the insert
        /// anyway.
        /// </summary>
        private bool Exist(string name)
        {
            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    if (db.Solar.Any(a => a.SolarName == name))
                        return true;
                }
                catch (Exception ex)
                {
                    ViewModelExceptionHelper.Report(ex, "태양광 시스템 중복 확인");
                }
            }

            return false;
        }
    }
}
