/*
 * Manages the register of buildings. The constructor lists enabled buildings whose name contains a
 * search word, oldest first, and Add, Edit and Remove change one building each through a
 * short-lived database context. Building names are kept unique across all rows, disabled ones
 * included. Removal only disables a building and renames it, so its old name can be used again.
 * Every operation returns an ActionResult and turns exceptions into ActionState.Other.
 */
using MelroLix.ZeroEnergy;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix.ViewModels
{
    public class BuildingViewModel
    {
        public List<Building> Buildings { get; }

        public BuildingViewModel(string searchWord = null)
        {
            Buildings = new List<Building>();

            using (var bemsEntities = new BemsEntities(Helper.ConnectionString))
            {
                // Only enabled buildings are listed, so buildings removed through Remove disappear
                // from this list while staying in the table.
                Buildings = bemsEntities.Building
                    .Where(w => searchWord == null || w.BuildingName.Contains(searchWord))
                    .Where(w => w.Enabled == true)
                    .OrderBy(o => o.CreateTime)
                    .ToList();
            }
        }

        public ActionResult Add(Building building)
        {
            var result = new ActionResult();

            using (var bemsEntities = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // The name check runs over every row, disabled ones included; this is why
                    // Remove renames a building before disabling it.
                    if (bemsEntities.Building.Where(w => w.BuildingName.Equals(building.BuildingName)).Any())
                    {
                        result.State = ActionState.DuplicatedName;
                        result.Message = $"{Translation.ItemAlreadyMessage} '{building.BuildingName}'";
                    }
                    else
                    {
                        var entity = building.NewBuilding();

                        bemsEntities.Building.Add(entity);
                        bemsEntities.SaveChanges();
                    }
                }
                catch (Exception ex)
                {
                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }

            return result;
        }

        public ActionResult Edit(Building building)
        {
            var result = new ActionResult();

            using (var bemsEntities = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // The building is found by its id, so its name is free to change; the
                    // duplicate check below leaves out this same building, so saving it under an
                    // unchanged name is not refused.
                    var entity = bemsEntities.Building.Where(w => w.BuildingId == building.BuildingId).SingleOrDefault();

                    if (entity != null)
                    {
                        if (bemsEntities.Building.Where(w => w.BuildingId != entity.BuildingId)
                            .Where(w => w.BuildingName == building.BuildingName).Any())
                        {
                            result.State = ActionState.DuplicatedName;
                            result.Message = $"{Translation.ItemAlreadyMessage} '{building.BuildingName}'";
                        }
                        else
                        {
                            // Each editable column is copied field by field onto the tracked
                            // entity; a column not listed here, such as CreateTime, keeps its
                            // stored value. Setting Enabled to false here hides the building as
                            // Remove does, but keeps its name.
                            entity.BuildingTypeId = building.BuildingTypeId;
                            entity.BuildingName = building.BuildingName;
                            entity.Floors = building.Floors;
                            entity.Address = building.Address;
                            entity.TotalFloorArea = building.TotalFloorArea;
                            entity.People = building.People;
                            entity.ElectricityBillDate = building.ElectricityBillDate;
                            entity.GasBillDate = building.GasBillDate;
                            entity.PowerRatePlanId = building.PowerRatePlanId;
                            entity.ContractPower = building.ContractPower;
                            entity.Enabled = building.Enabled;

                            bemsEntities.SaveChanges();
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
                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }

            return result;
        }

        public ActionResult Remove(Guid buildingId)
        {
            var result = new ActionResult();

            using (var bemsEntities = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    var entity = bemsEntities.Building.Where(w => w.BuildingId == buildingId).SingleOrDefault();

                    if (entity != null)
                    {
                        // Soft delete: the row stays, gets a suffix holding the current local time
                        // to the millisecond, and is disabled. The suffix frees the old name for
                        // the uniqueness check in Add and Edit. The millisecond stamp keeps two
                        // later removals under the same name apart.
                        entity.BuildingName = $"{entity.BuildingName} (삭제:{DateTime.Now:yyyyMMddHHmmssfff})";
                        entity.Enabled = false;
                        bemsEntities.SaveChanges();
                    }
                    else
                    {
                        result.State = ActionState.EntityNotFound;
                        result.Message = Translation.ItemNotFoundMessage;
                    }
                }
                catch (Exception ex)
                {
                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }

            return result;
        }
    }
}
