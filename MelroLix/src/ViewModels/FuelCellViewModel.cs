/*
 * Lists, adds, edits and soft-deletes fuel cell systems, opening a new database context for each
 * operation. The constructor loads only enabled rows whose name contains the search word, ordered
 * by creation time. Add and Edit both refuse a name that another row already holds, and that check
 * covers disabled rows too. Remove therefore renames a row with a timestamp suffix before
 * disabling it, which frees the old name for reuse. Every write reports its outcome through an
 * ActionResult; failures are logged through ViewModelExceptionHelper and set State and Message,
 * while a successful call leaves the result as constructed.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core;
using System.Linq;

namespace MelroLix.ViewModels
{
    public class FuelCellViewModel
    {
        public List<FuelCell> FuelCells { get; }

        public FuelCellViewModel(string searchWord = null)
        {
            this.FuelCells = new List<FuelCell>();

            using (var dc = new BemsEntities(Helper.ConnectionString))
            {
                // ToList materializes the list before the context is disposed. The Enabled filter
                // is what hides rows that Remove has marked deleted.
                this.FuelCells = dc.FuelCell.Where(w => searchWord == null || w.FuelCellName.Contains(searchWord)).Where(w => w.Enabled ==true).OrderBy(o => o.CreateTime).ToList();
            }
        }

        public ActionResult Add(FuelCell fuelCell)
        {
            var result = new ActionResult();

            // Exist runs in its own context before the insert. If its query throws, it reports the
            // error and returns false, so the insert is still attempted.
            if (!this.Exist(fuelCell.FuelCellName))
            {
                using (var dc = new BemsEntities(Helper.ConnectionString))
                {
                    try
                    {
                        // What gets added is the object returned by NewFuelCell, not the argument
                        // itself.
                        dc.FuelCell.Add(fuelCell.NewFuelCell());
                        dc.SaveChanges();
                    }
                    catch(Exception ex)
                    {
                        ViewModelExceptionHelper.Report(ex, "연료전지 시스템 등록");
                        result.State = ActionState.Other;
                        result.Message = ex.Message;
                    }
                }
            }
            else
            {
                result.State = ActionState.DuplicatedName;
                result.Message = Translation.ItemAlreadyMessage + " '" + fuelCell.FuelCellName + "'";
            }

            return result;
        }

        public ActionResult Edit(FuelCell fuelCell)
        {
            var result = new ActionResult();

            using (var dc = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // SingleOrDefault throws if more than one row matches, and the catch below
                    // turns that into ActionState.Other.
                    var entity = dc.FuelCell.Where(w => w.FuelCellId == fuelCell.FuelCellId).SingleOrDefault();

                    if (entity != null)
                    {
                        // Leaving out the row being edited lets it keep its own name, while a name
                        // held by any other row, disabled or not, is rejected.
                        if (dc.FuelCell.Where(w => w.FuelCellId != entity.FuelCellId).Where(w => w.FuelCellName == fuelCell.FuelCellName).Any())
                        {
                            result.State = ActionState.DuplicatedName;
                            result.Message = Translation.ItemAlreadyMessage + " '" + fuelCell.FuelCellName + "'";
                        }
                        else
                        {
                            // Only these four fields are copied. Everything else on the stored
                            // row, such as CreateTime, stays unchanged, and setting Enabled to
                            // true here brings back a removed row under its suffixed name.
                            entity.BuildingId = fuelCell.BuildingId;
                            entity.FuelCellName = fuelCell.FuelCellName;
                            entity.FuelCellCount = fuelCell.FuelCellCount;
                            entity.Enabled = fuelCell.Enabled;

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
                    ViewModelExceptionHelper.Report(ex, "연료전지 시스템 수정");
                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }

            return result;
        }

        public ActionResult Remove(FuelCell fuelCell)
        {
            return this.Remove(fuelCell.FuelCellId);
        }

        public ActionResult Remove(Guid id)
        {
            var result = new ActionResult();

            using (var dc = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    var entity = dc.FuelCell.Where(w => w.FuelCellId == id).SingleOrDefault();

                    if (entity != null)
                    {
                        // The row is kept and only renamed and disabled. The suffix is a 17-digit
                        // local timestamp down to milliseconds, so removing the same row again
                        // appends a second suffix.
                        entity.FuelCellName = $"{entity.FuelCellName} (삭제:{DateTime.Now:yyyyMMddHHmmssfff})";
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
                    ViewModelExceptionHelper.Report(ex, "연료전지 시스템 삭제");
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
                    // This matches the name exactly against every row, including disabled ones.
                    return dc.FuelCell.Any(a => a.FuelCellName == name);
                }
                catch(Exception ex)
                {
                    ViewModelExceptionHelper.Report(ex, "연료전지 시스템 중복 확인");
                }
            }
            return false;
        }

    }
}
