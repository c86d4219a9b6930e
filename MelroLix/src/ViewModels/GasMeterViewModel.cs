/*
 * Lists, adds, edits and soft-deletes gas meter rows in the database. Each method opens its own
 * BemsEntities context and returns an ActionResult. That result is left as constructed on success
 * and given a state and message on a duplicate name, a missing row or an exception. Names are kept
 * unique by exact comparison against every stored meter, enabled or not, which is why removal
 * renames a meter as well as disabling it. The listing shows only enabled meters.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix.ViewModels
{
    public class GasMeterViewModel
    {
        public List<GasMeter> GasMeters { get; }

        public GasMeterViewModel(string searchWord = null)
        {
            GasMeters = new List<GasMeter>();

            using (var e = new BemsEntities(Helper.ConnectionString))
            {
                // Keeps only enabled meters whose name contains searchWord, oldest first by
                // CreateTime. The list is loaded once and is not refreshed after Add, Edit or
                // Remove.
                searchWord = searchWord ?? string.Empty;
                GasMeters = e.GasMeter.Where(w => w.GasMeterName.Contains(searchWord))
                    .Where(w => w.Enabled == true)
                    .OrderBy(o => o.CreateTime).ToList();
            }
        }

        public ActionResult Add(GasMeter gasMeter)
        {
            var result = new ActionResult();

            // The name check runs in its own context before the insert opens another. A name
            // already in use yields DuplicatedName, with the name quoted in the message.
            if (!Exist(gasMeter.GasMeterName))
            {
                using (var e = new BemsEntities(Helper.ConnectionString))
                {
                    try
                    {
                        // Inserts the object returned by gasMeter.NewGasMeter(), not the argument
                        // itself.
                        e.GasMeter.Add(gasMeter.NewGasMeter());
                        e.SaveChanges();
                    }
                    catch (Exception ex)
                    {
                        // A failure is reported and also returned as ActionState.Other carrying
                        // the exception message.
                        ViewModelExceptionHelper.Report(ex, "가스량계 등록");
                        result.State = ActionState.Other;
                        result.Message = ex.Message;
                    }
                }
            }
            else
            {
                result.State = ActionState.DuplicatedName;
                result.Message = Translation.ItemAlreadyMessage + " '" + gasMeter.GasMeterName + "'";
            }
            return result;
        }

        public ActionResult Edit(GasMeter gasMeter)
        {
            var result = new ActionResult();

            using (var e = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // Looks the row up by id. SingleOrDefault gives null when the row is absent
                    // and throws on more than one match, and the catch below turns that into
                    // ActionState.Other.
                    var entity = e.GasMeter.Where(w => w.GasMeterId == gasMeter.GasMeterId).SingleOrDefault();

                    if (entity != null)
                    {
                        // The new name may equal this meter's own current name but not any other
                        // meter's, disabled ones included.
                        if (e.GasMeter.Where(w => w.GasMeterId != entity.GasMeterId)
                            .Where(w => w.GasMeterName == gasMeter.GasMeterName).Any())
                        {
                            result.State = ActionState.DuplicatedName;
                            result.Message = Translation.ItemAlreadyMessage + " '" + gasMeter.GasMeterName + "'";
                        }
                        else
                        {
                            // Fields are copied one by one onto the tracked entity, so SaveChanges
                            // updates this row. Columns not listed here, such as CreateTime, keep
                            // their stored values.
                            entity.BuildingId = gasMeter.BuildingId;
                            entity.ParentId = gasMeter.ParentId;
                            entity.EnergyPurposeId = gasMeter.EnergyPurposeId;
                            entity.GasRatePlanTypeId = gasMeter.GasRatePlanTypeId;
                            entity.GasMeterName = gasMeter.GasMeterName;
                            entity.Manufacturer = gasMeter.Manufacturer;
                            entity.ModelName = gasMeter.ModelName;
                            entity.GasRepeaterId = gasMeter.GasRepeaterId;
                            entity.Location = gasMeter.Location;
                            entity.CalibrationCycle = gasMeter.CalibrationCycle;
                            entity.ManagementLevel = gasMeter.ManagementLevel;
                            entity.Correction = gasMeter.Correction;
                            entity.Enabled = gasMeter.Enabled;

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
                    ViewModelExceptionHelper.Report(ex, "가스량계 수정");
                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }
            return result;
        }

        public ActionResult Remove(GasMeter gasMeter)
        {
            // Removing by object uses only its GasMeterId.
            return Remove(gasMeter.GasMeterId);
        }

        public ActionResult Remove(Guid id)
        {
            var result = new ActionResult();

            using (var e = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    var entity = e.GasMeter.Where(w => w.GasMeterId == id).SingleOrDefault();

                    if (entity != null)
                    {
                        // Soft delete: the row stays, but its name gains a suffix with the removal
                        // time to the millisecond. Exist and Edit's duplicate check then no longer
                        // match the old name, so it can be reused. Setting Enabled to false hides
                        // the meter from the listing.
                        entity.GasMeterName = string.Format("{0} (삭제:{1:yyyyMMddHHmmssfff})", entity.GasMeterName, DateTime.Now);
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
                    ViewModelExceptionHelper.Report(ex, "가스량계 삭제");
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
                    // Exact name match over all rows, including disabled ones.
                    var any = e.GasMeter.Where(a => a.GasMeterName == name).Any();
                    if (any)
                    {
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    // On a query failure the error is reported and false is returned, so Add goes
                    // on to attempt the insert.
                    ViewModelExceptionHelper.Report(ex, "가스량계 중복 확인");
                }
            }

            return false;
        }
    }
}
