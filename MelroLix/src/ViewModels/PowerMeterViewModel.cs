/*
 * Lists, adds, edits and soft-deletes power meter rows in the database. It follows the same
 * pattern as the gas meter view model. Every method opens its own BemsEntities context and answers
 * with an ActionResult that stays as constructed on success and is given a state and message for a
 * duplicate name, a missing row or an exception. Names must be unique across all stored meters,
 * enabled or disabled, so removal renames a meter before disabling it. The listing shows only
 * enabled meters.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix.ViewModels
{
    public class PowerMeterViewModel
    {
        public List<PowerMeter> PowerMeters { get; }

        public PowerMeterViewModel(string searchWord = null)
        {
            PowerMeters = new List<PowerMeter>();

            using (var e = new BemsEntities(Helper.ConnectionString))
            {
                // Keeps enabled meters whose name contains searchWord, ordered by CreateTime. The
                // list is read once and is not refreshed by the other methods.
                var word = searchWord ?? string.Empty;
                PowerMeters = e.PowerMeter.Where(w => w.PowerMeterName.Contains(word))
                    .Where(w => w.Enabled == true)
                    .OrderBy(o => o.CreateTime).ToList();
            }
        }

        public ActionResult Add(PowerMeter powerMeter)
        {
            var result = new ActionResult();

            // The duplicate check uses a separate context from the insert. A name already in use
            // returns DuplicatedName and quotes the name.
            if (!Exist(powerMeter.PowerMeterName))
            {
                using (var e = new BemsEntities(Helper.ConnectionString))
                {
                    try
                    {
                        // Adds the object built by powerMeter.NewPowerMeter(), not the argument
                        // itself.
                        e.PowerMeter.Add(powerMeter.NewPowerMeter());
                        e.SaveChanges();
                    }
                    catch (Exception ex)
                    {
                        // Failures are reported and also handed back as ActionState.Other with the
                        // exception message.
                        ViewModelExceptionHelper.Report(ex, "전력량계 등록");
                        result.State = ActionState.Other;
                        result.Message = ex.Message;
                    }
                }
            }
            else
            {
                result.State = ActionState.DuplicatedName;
                result.Message = Translation.ItemAlreadyMessage + " '" + powerMeter.PowerMeterName + "'";
            }

            return result;
        }

        public ActionResult Edit(PowerMeter powerMeter)
        {
            var result = new ActionResult();

            using (var e = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // Finds the row by id. A missing row gives EntityNotFound, and several matches
                    // make SingleOrDefault throw, which the catch returns as ActionState.Other.
                    var entity = e.PowerMeter.Where(w => w.PowerMeterId == powerMeter.PowerMeterId).SingleOrDefault();

                    if (entity != null)
                    {
                        // Keeping the meter's own name is allowed. Any other meter with the same
                        // name, including a disabled one, blocks the edit.
                        if (e.PowerMeter.Where(w => w.PowerMeterId != entity.PowerMeterId)
                            .Where(w => w.PowerMeterName == powerMeter.PowerMeterName).Any())
                        {
                            result.State = ActionState.DuplicatedName;
                            result.Message = Translation.ItemAlreadyMessage + " '" + powerMeter.PowerMeterName + "'";
                        }
                        else
                        {
                            // Each editable column, including the current and voltage limits and
                            // ForGeothermal, is copied onto the tracked entity before one
                            // SaveChanges. Columns not listed, such as CreateTime, are left
                            // untouched.
                            entity.BuildingId = powerMeter.BuildingId;
                            entity.ParentId = powerMeter.ParentId;
                            entity.EnergyPurposeId = powerMeter.EnergyPurposeId;
                            entity.PowerMeterName = powerMeter.PowerMeterName;
                            entity.Manufacturer = powerMeter.Manufacturer;
                            entity.ModelName = powerMeter.ModelName;
                            entity.HighCurrent = powerMeter.HighCurrent;
                            entity.LowCurrent = powerMeter.LowCurrent;
                            entity.HighVoltage = powerMeter.HighVoltage;
                            entity.LowVoltage = powerMeter.LowVoltage;
                            entity.Location = powerMeter.Location;
                            entity.CalibrationCycle = powerMeter.CalibrationCycle;
                            entity.ManagementLevel = powerMeter.ManagementLevel;
                            entity.Correction = powerMeter.Correction;
                            entity.ForGeothermal = powerMeter.ForGeothermal;
                            entity.Enabled = powerMeter.Enabled;

                            e.SaveChanges();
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
                    ViewModelExceptionHelper.Report(ex, "전력량계 수정");
                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }
            return result;
        }

        public ActionResult Remove(PowerMeter powerMeter)
        {
            // Removal by object uses only PowerMeterId.
            return Remove(powerMeter.PowerMeterId);
        }

        public ActionResult Remove(Guid id)
        {
            var result = new ActionResult();

            using (var e = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    var entity = e.PowerMeter.Where(w => w.PowerMeterId == id).SingleOrDefault();

                    if (entity != null)
                    {
                        // Soft delete: the name gets a suffix stamped with the removal time to the
                        // millisecond, so the old name no longer matches exactly and can be given
                        // to a new meter. Enabled false drops the meter from the listing, but the
                        // row and its links remain.
                        entity.PowerMeterName = string.Format("{0} (삭제:{1:yyyyMMddHHmmssfff})", entity.PowerMeterName, DateTime.Now);
                        entity.Enabled = false;
                        e.SaveChanges();
                    }
                    else
                    {
                        result.State = ActionState.EntityNotFound;
                        result.Message = Translation.ItemNotFoundMessage;
                    }
                }
                catch (Exception ex)
                {
                    ViewModelExceptionHelper.Report(ex, "전력량계 삭제");
                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }
            return result;
        }

        private bool Exist(string name)
        {
            using (var e = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // Exact name comparison over every row, disabled ones included.
                    var any = e.PowerMeter.Where(a => a.PowerMeterName == name).Any();
                    if (any)
                    {
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    // If the query fails, the error is reported and false is returned, so Add
                    // proceeds to try the insert.
                    ViewModelExceptionHelper.Report(ex, "전력량계 중복 확인");
                }
            }

            return false;
        }
    }
}
