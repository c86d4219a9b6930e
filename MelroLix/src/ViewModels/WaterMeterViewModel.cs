/*
 * Lists, registers, edits and soft-deletes water meter rows, with a fresh BemsEntities context for
 * every operation. The constructor loads the enabled meters whose name contains the search word,
 * ordered by creation time. Add, Edit and Remove report problems through ActionResult:
 * DuplicatedName, EntityNotFound, or Other carrying the exception message after it has been passed
 * to ViewModelExceptionHelper.Report. A removed meter stays in the table, disabled and renamed,
 * and the name checks count it like any other row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelroLix.ZeroEnergy;

namespace MelroLix.ViewModels
{
    public class WaterMeterViewModel
    {
        public List<WaterMeter> WaterMeters { get; }

        public WaterMeterViewModel(string searchWord = null)
        {
            WaterMeters = new List<WaterMeter>();
            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                // Results are materialized before the context closes. An exception during this
                // load is not caught and surfaces from the constructor.
                WaterMeters = db.WaterMeter.
                    Where(w => searchWord == null || w.WaterMeterName.Contains(searchWord))
                    .Where(w => w.Enabled == true)
                    .OrderBy(o => o.CreateTime)
                    .ToList();
            }
        }

        public ActionResult Add(WaterMeter waterMeter)
        {
            var result = new ActionResult();

            // The name check runs in a separate context before the insert context opens, so the
            // check and the insert are not atomic.
            if (!Exist(waterMeter.WaterMeterName))
            {
                using (var db = new BemsEntities(Helper.ConnectionString))
                {
                    try
                    {
                        // NewWaterMeter produces the entity that is inserted; the passed-in object
                        // is not itself attached.
                        db.WaterMeter.Add(waterMeter.NewWaterMeter());
                        db.SaveChanges();
                    }
                    catch (Exception ex)
                    {
                        ViewModelExceptionHelper.Report(ex, "수도량계 등록");

                        result.State = ActionState.Other;
                        result.Message = ex.Message;
                    }
                }
            }
            else
            {
                result.State = ActionState.DuplicatedName;
                result.Message = Translation.ItemAlreadyMessage + " '" + waterMeter.WaterMeterName + "'";
            }

            return result;
        }

        public ActionResult Edit(WaterMeter waterMeter)
        {
            var result = new ActionResult();

            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    var entity = db.WaterMeter.Where(w => w.WaterMeterId == waterMeter.WaterMeterId).SingleOrDefault();
                    if (entity != null)
                    {
                        // The meter's own id is excluded, so saving a meter under its current name
                        // passes. A clash with any other meter, including removed ones, returns
                        // DuplicatedName and nothing is saved.
                        var exist = db.WaterMeter
                            .Where(w => w.WaterMeterId != entity.WaterMeterId)
                            .Where(w => w.WaterMeterName == waterMeter.WaterMeterName)
                            .Any();
                        if (!exist)
                        {
                            entity.BuildingId = waterMeter.BuildingId;
                            // ParentId and Correction are overwritten with whatever the caller
                            // passes, so the caller must send the full current values, not only
                            // the changed ones.
                            entity.ParentId = waterMeter.ParentId;
                            entity.WaterMeterName = waterMeter.WaterMeterName;
                            entity.Manufacturer = waterMeter.Manufacturer;
                            entity.ModelName = waterMeter.ModelName;
                            entity.Location = waterMeter.Location;
                            entity.CalibrationCycle = waterMeter.CalibrationCycle;
                            entity.ManagementLevel = waterMeter.ManagementLevel;
                            entity.Correction = waterMeter.Correction;
                            // Copying Enabled lets an edit switch a meter off or on without going
                            // through Remove, so no rename happens in that case.
                            entity.Enabled = waterMeter.Enabled;
                            db.SaveChanges();
                        }
                        else
                        {
                            result.State = ActionState.DuplicatedName;
                            result.Message = Translation.ItemAlreadyMessage + " '" + waterMeter.WaterMeterName + "'";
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
                    ViewModelExceptionHelper.Report(ex, "수도량계 수정");

                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }

            return result;
        }

        public ActionResult Remove(WaterMeter waterMeter)
        {
            return Remove(waterMeter.WaterMeterId);
        }

        public ActionResult Remove(Guid id)
        {
            var result = new ActionResult();

            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    var waterMeter = db.WaterMeter.Where(w => w.WaterMeterId == id).SingleOrDefault();
                    if (waterMeter != null)
                    {
                        // The appended timestamp, down to milliseconds, frees the name for a new
                        // meter. This is needed because both duplicate checks also compare names
                        // on disabled rows.
                        waterMeter.WaterMeterName += string.Format(" (삭제:{0:yyyyMMddHHmmssfff})", DateTime.Now);
                        waterMeter.Enabled = false;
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
                    ViewModelExceptionHelper.Report(ex, "수도량계 삭제");

                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true if any meter row, enabled or disabled, has exactly this name. A query
        /// failure is reported and ends in false, so Add still tries to insert.
        /// </summary>
        private bool Exist(string name)
        {
            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    if (db.WaterMeter.Any(a => a.WaterMeterName == name))
                        return true;
                }
                catch (Exception ex)
                {
                    ViewModelExceptionHelper.Report(ex, "수도량계 중복 확인");
                }
            }

            return false;
        }
    }
}
