/*
 * Lists, adds, edits and soft-deletes air-conditioner relay controllers in the database. Each
 * operation opens its own short-lived entity context, so no entities or change tracking are shared
 * between calls. Names are kept unique across all rows, including removed ones, and removal frees
 * a name by adding a timestamp suffix to it. Add, Edit and Remove report failures through
 * ViewModelExceptionHelper and return them as an ActionResult state and message rather than
 * throwing.
 */
using MelroLix.ZeroEnergy;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix.ViewModels
{
    public class IndoorUnitControllerViewModel
    {
        public List<IndoorUnitController> Controllers { get; }

        public IndoorUnitControllerViewModel(string searchWord = null)
        {
            this.Controllers = new List<IndoorUnitController>();

            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                // Only enabled controllers whose name contains searchWord (any name when it is
                // null) are listed, oldest first by CreateTime; this query result replaces the
                // empty list assigned above.
                this.Controllers = context.IndoorUnitController
                            .Where(w => searchWord == null || w.IndoorUnitControllerName.Contains(searchWord))
                            .Where(w => w.Enabled == true)
                            .OrderBy(o => o.CreateTime)
                            .ToList();
            }

        }

        public ActionResult Add(IndoorUnitController controller)
        {
            ActionResult result = new ActionResult();

            // Exist checks every row, enabled or not, so a name still held by a disabled
            // controller blocks the add. Names renamed by Remove no longer match because of their
            // suffix.
            if (Exist(controller.IndoorUnitControllerName) == false)
            {
                using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
                {
                    try
                    {
                        context.IndoorUnitController.Add(controller.NewController());
                        context.SaveChanges();
                    }
                    catch (Exception e)
                    {
                        ViewModelExceptionHelper.Report(e, "에어컨 중계기 등록");
                        result.State = ActionState.Other;
                        result.Message = e.Message;
                    }
                }
            }
            else
            {
                result.State = ActionState.DuplicatedName;
                result.Message = "'" + controller.IndoorUnitControllerName + "'은(는) 이미 목록에 있습니다.";
            }

            // On success nothing is set on result, so callers see ActionResult's initial state.
            return result;
        }

        public ActionResult Edit(IndoorUnitController controller)
        {
            ActionResult result = new ActionResult();

            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // SingleOrDefault throws if two rows share the id; that exception lands in the
                    // catch below and becomes ActionState.Other.
                    var entity = context.IndoorUnitController
                                    .Where(w => w.IndoorUnitControllerId == controller.IndoorUnitControllerId)
                                    .SingleOrDefault();

                    if (entity != null)
                    {
                        // The duplicate check excludes the edited row itself, so saving a
                        // controller under its current name succeeds. A name taken by any other
                        // row, disabled ones included, is rejected.
                        var duplicateExist = context.IndoorUnitController
                                            .Where(w => w.IndoorUnitControllerId != entity.IndoorUnitControllerId)
                                            .Where(w => w.IndoorUnitControllerName == controller.IndoorUnitControllerName)
                                            .Any();

                        if (duplicateExist)
                        {
                            result.State = ActionState.DuplicatedName;
                            result.Message = "'" + controller.IndoorUnitControllerName + "'은(는) 이미 목록에 있습니다.";
                        }
                        else
                        {
                            // Every editable field is copied from the passed controller, including
                            // Enabled; the id and CreateTime are not touched, so the list order
                            // stays stable.
                            entity.BuildingId = controller.BuildingId;
                            entity.IndoorUnitControllerName = controller.IndoorUnitControllerName;
                            entity.Manufacturer = controller.Manufacturer;
                            entity.IpAddress = controller.IpAddress;
                            entity.PortNumber = controller.PortNumber;
                            entity.SendTimeout = controller.SendTimeout;
                            entity.ReceiveTimeout = controller.ReceiveTimeout;
                            entity.RequestInterval = controller.RequestInterval;
                            entity.SlaveId = controller.SlaveId;
                            entity.Enabled = controller.Enabled;
                            context.SaveChanges();
                        }
                    }
                    else
                    {
                        result.State = ActionState.EntityNotFound;
                        result.Message = "지정한 에어컨 중계기 정보를 찾을 수 없습니다.";
                    }
                }
                catch (Exception e)
                {
                    ViewModelExceptionHelper.Report(e, "에어컨 중계기 수정");
                    result.State = ActionState.Other;
                    result.Message = e.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Removes by the controller's id only; the other fields of the passed object are ignored.
        /// </summary>
        public ActionResult Remove(IndoorUnitController controller)
        {
            return Remove(controller.IndoorUnitControllerId);
        }

        public ActionResult Remove(Guid id)
        {
            ActionResult result = new ActionResult();

            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    var entity = context.IndoorUnitController
                                    .Where(w => w.IndoorUnitControllerId == id)
                                    .SingleOrDefault();

                    if (entity != null)
                    {
                        // Removal is a soft delete: the row stays, and Enabled goes false so the
                        // constructor's list hides it. The name gains a millisecond timestamp
                        // suffix so Add or Edit can reuse the original name.
                        entity.IndoorUnitControllerName = string.Format("{0} (삭제:{1:yyyyMMddHHmmssfff})", entity.IndoorUnitControllerName, DateTime.Now);
                        entity.Enabled = false;
                        context.SaveChanges();
                    }
                    else
                    {
                        result.State = ActionState.EntityNotFound;
                        result.Message = "지정한 에어컨 중계기 정보를 찾을 수 없습니다.";
                    }
                }
                catch (Exception e)
                {
                    ViewModelExceptionHelper.Report(e, "에어컨 중계기 삭제");
                    result.State = ActionState.Other;
                    result.Message = e.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Looks for an exact name match over all rows. A query failure is reported and treated as
        /// no match, so Add then goes on to the insert, whose own errors are caught there.
        /// </summary>
        bool Exist(string name)
        {
            using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    if (context.IndoorUnitController.Any(a => a.IndoorUnitControllerName == name))
                    {
                        return true;
                    }
                }
                catch (Exception e)
                {
                    ViewModelExceptionHelper.Report(e, "에어컨 중계기 중복 확인");
                }
            }

            return false;
        }

    }

}
