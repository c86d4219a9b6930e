/*
 * Lists, registers, edits and retires equipment records, running each operation on its own EF
 * context and reporting the outcome through ActionResult. Equipment names are kept unique across
 * all rows, enabled or not. Removal is a soft delete that renames and disables the row instead of
 * deleting it, which frees the original name for reuse.
 */
using MelroLix.ZeroEnergy;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix.ViewModels
{
    internal class EquipmentViewModel
    {
        public List<Equipment> Equipments { get; }

        public EquipmentViewModel(string searchWord = null)
        {
            Equipments = new List<Equipment>();
            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                // Lists only enabled equipment whose name contains searchWord, oldest first.
                Equipments = db.Equipment.Where(w => searchWord == null || w.EquipmentName.Contains(searchWord))
                                            .Where(w=>w.Enabled == true)
                                            .OrderBy(o => o.CreateTime)
                                            .ToList();
            }
        }

        public ActionResult Add(Equipment equipment)
        {
            ActionResult result = new ActionResult();

            // Exist checks all equipment rows, including disabled ones, before a separate context
            // performs the insert.
            if (!Exist(equipment.EquipmentName))
            {
                using (var db = new BemsEntities(Helper.ConnectionString))
                {
                    try
                    {
                        // The entity from NewEquipment is stored rather than the passed object.
                        db.Equipment.Add(equipment.NewEquipment());
                        db.SaveChanges();
                    }
                    catch (Exception ex)
                    {
                        ViewModelExceptionHelper.Report(ex, "열원설비 등록");
                        result.State = ActionState.Other;
                        result.Message = ex.Message;
                    }
                }
            }
            else
            {
                result.State = ActionState.DuplicatedName;
                result.Message = $"'{equipment.EquipmentName}'은(는) 이미 목록에 있습니다.";
            }

            return result;
        }

        public ActionResult Edit(Equipment equipment)
        {
            ActionResult result = new ActionResult();

            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    var entity = db.Equipment.Where(w => w.EquipmentId == equipment.EquipmentId).SingleOrDefault();
                    if (entity != null)
                    {
                        // Another row with the requested name blocks the edit. The row being
                        // edited is excluded, so saving it under its current name succeeds.
                        if (db.Equipment.Where(w => w.EquipmentId != entity.EquipmentId)
                            .Where(w => w.EquipmentName == equipment.EquipmentName)
                            .Any())
                        {
                            result.State = ActionState.DuplicatedName;
                            result.Message = $"'{equipment.EquipmentName}'은(는) 이미 목록에 있습니다.";
                        }
                        else
                        {
                            // Every editable field is copied, including Enabled, so Edit can also
                            // re-enable or disable equipment.
                            entity.BuildingId = equipment.BuildingId;
                            entity.EquipmentName = equipment.EquipmentName;
                            entity.Manufacturer = equipment.Manufacturer;
                            entity.ModelName = equipment.ModelName;
                            entity.Location = equipment.Location;
                            entity.Enabled = equipment.Enabled;
                            db.SaveChanges();
                        }
                    }
                    else
                    {
                        result.State = ActionState.EntityNotFound;
                        result.Message = "지정한 열원설비 정보를 찾을 수 없습니다.";
                    }
                }
                catch (Exception ex)
                {
                    ViewModelExceptionHelper.Report(ex, "열원설비 수정");

                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Only the EquipmentId of the passed object is used.
        /// </summary>
        public ActionResult Remove(Equipment equipment) => Remove(equipment.EquipmentId);

        public ActionResult Remove(Guid id)
        {
            ActionResult result = new ActionResult();

            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    var entity = db.Equipment.Where(w => w.EquipmentId == id).SingleOrDefault();
                    if (entity != null)
                    {
                        // Appends a deletion marker with a timestamp down to milliseconds. The
                        // original name is then free for a new registration, and each retired row
                        // gets a distinct name.
                        entity.EquipmentName = $"{entity.EquipmentName} (삭제:{DateTime.Now:yyyyMMddHHmmssfff})";
                        entity.Enabled = false;
                        db.SaveChanges();
                    }
                    else
                    {
                        result.State = ActionState.EntityNotFound;
                        result.Message = "지정한 열원설비 정보를 찾을 수 없습니다.";
                    }
                }
                catch (Exception ex)
                {
                    ViewModelExceptionHelper.Report(ex, "열원설비 삭제");
                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true if any row, enabled or disabled, already has exactly this name. If the
        /// query throws, the error is reported and false is returned, and Add then goes on to
        /// attempt the insert.
        /// </summary>
        private bool Exist(string name)
        {
            using (var db = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    return db.Equipment.Any(a => a.EquipmentName == name);
                }
                catch (Exception ex)
                {
                    ViewModelExceptionHelper.Report(ex, "열원설비 중복 확인");
                }
            }
            return false;
        }
    }
}
