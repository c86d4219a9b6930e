/*
 * Lists, adds, edits and soft-deletes meter groups, and also rewrites a group's meter membership
 * on edit. Each method opens its own BemsEntities context. The constructor loads only enabled
 * groups whose name contains the search word, oldest first. Add, Edit and Remove return an
 * ActionResult with State and Message set only on failure. Exceptions are reported through
 * ViewModelExceptionHelper and returned as ActionState.Other. Group names are checked against
 * every row, disabled ones too, so Remove renames a group before disabling it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix.ViewModels
{
    public class MeterGroupViewModel
    {
        public List<MeterGroup> MeterGroups { get; }

        public MeterGroupViewModel(string searchWord = null)
        {
            MeterGroups = new List<MeterGroup>();
            using (var ctx = new BemsEntities(Helper.ConnectionString))
            {
                MeterGroups = ctx.MeterGroup
                    .Where(w => searchWord == null || w.MeterGroupName.Contains(searchWord))
                    .Where(w => w.Enabled == true)
                    .OrderBy(o => o.CreateTime)
                    .ToList();
            }
        }

        public ActionResult Add(MeterGroup group)
        {
            ActionResult result = new ActionResult();
            // Exist uses its own context and returns false if its query throws. In that case the
            // insert is still attempted, and any error is caught below.
            if (!Exist(group.MeterGroupName))
            {
                using (var ctx = new BemsEntities(Helper.ConnectionString))
                {
                    try
                    {
                        ctx.MeterGroup.Add(group.NewMeterGroup());
                        ctx.SaveChanges();
                    }
                    catch (Exception ex)
                    {
                        ViewModelExceptionHelper.Report(ex, "수요처 등록");
                        result.State = ActionState.Other;
                        result.Message = ex.Message;
                    }
                }
            }
            else
            {
                result.State = ActionState.DuplicatedName;
                result.Message = $"'{group.MeterGroupName}'은(는) 이미 목록에 있습니다.";
            }
            return result;
        }

        public ActionResult Edit(MeterGroup group, List<Guid> newMeters)
        {
            ActionResult result = new ActionResult();
            using (var ctx = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // SingleOrDefault throws when the id matches more than one row, which comes
                    // back as ActionState.Other.
                    var entity = ctx.MeterGroup.Where(w => w.MeterGroupId == group.MeterGroupId).SingleOrDefault();
                    if (entity != null)
                    {
                        // The group being edited is excluded, so keeping its name passes. Disabled
                        // groups still block a name.
                        var exists = ctx.MeterGroup.Where(w => w.MeterGroupId != entity.MeterGroupId).Where(w => w.MeterGroupName == group.MeterGroupName).Any();
                        if (!exists)
                        {
                            // Enabled is copied too, so an edit can disable a group as well as
                            // rename it.
                            entity.BuildingId = group.BuildingId;
                            entity.MeterGroupName = group.MeterGroupName;
                            entity.Description = group.Description;
                            entity.Enabled = group.Enabled;
                            // Every existing link for the group is removed and the given list is
                            // inserted in its place, so newMeters is the group's whole new
                            // membership. An empty list leaves the group with no meters. The field
                            // changes, the removals and the inserts are all written by the one
                            // SaveChanges below.
                            var removeMaps = ctx.MeterGroupMap.Where(w => w.MeterGroupId == entity.MeterGroupId);
                            ctx.MeterGroupMap.RemoveRange(removeMaps);
                            // Select is deferred and runs when AddRange enumerates it. Each link
                            // gets its own DateTime.Now. A null newMeters throws at that point and
                            // is returned as ActionState.Other.
                            var newMaps = newMeters.Select(meter => new MeterGroupMap
                            {
                                MeterGroupId = entity.MeterGroupId,
                                MeterId = meter,
                                CreateTime = DateTime.Now
                            });
                            ctx.MeterGroupMap.AddRange(newMaps);
                            ctx.SaveChanges();
                        }
                        else
                        {
                            result.State = ActionState.DuplicatedName;
                            result.Message = $"'{group.MeterGroupName}'은(는) 이미 목록에 있습니다.";
                        }
                    }
                    else
                    {
                        result.State = ActionState.EntityNotFound;
                        result.Message = "지정한 수요처 정보를 찾을 수 없습니다.";
                    }
                }
                catch (Exception ex)
                {
                    ViewModelExceptionHelper.Report(ex, "수요처 수정");
                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }
            return result;
        }

        public ActionResult Remove(MeterGroup group)
        {
            // This delegates by id, so only MeterGroupId of the passed group matters.
            return Remove(group.MeterGroupId);
        }

        public ActionResult Remove(Guid id)
        {
            ActionResult result = new ActionResult();
            using (var ctx = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    var entity = ctx.MeterGroup.Where(w => w.MeterGroupId == id).SingleOrDefault();
                    if (entity != null)
                    {
                        // The deletion time is appended in yyyyMMddHHmmssfff form so the original
                        // name becomes free for Add and Edit again. Enabled set to false drops the
                        // group from the constructor's query. The rows in MeterGroupMap are left
                        // as they are.
                        entity.MeterGroupName = $"{entity.MeterGroupName} (삭제:{DateTime.Now:yyyyMMddHHmmssfff})";
                        entity.Enabled = false;
                        ctx.SaveChanges();
                    }
                    else
                    {
                        result.State = ActionState.EntityNotFound;
                        result.Message = "지정한 수요처 정보를 찾을 수 없습니다.";
                    }
                }
                catch (Exception ex)
                {
                    ViewModelExceptionHelper.Report(ex, "수요처 삭제");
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
                    // This is an exact name match over all groups, enabled or not.
                    if (ctx.MeterGroup.Any(a => a.MeterGroupName == name))
                    {
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    ViewModelExceptionHelper.Report(ex, "수요처 중복 확인");
                }
            }
            return false;
        }
    }
}
