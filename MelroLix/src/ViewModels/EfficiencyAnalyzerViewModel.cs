/*
 * Lists efficiency analyzers and manages them together with their links to power meters, gas
 * meters and heat meters, which are kept in three link tables. Add and Edit first save the
 * analyzer row. Only on success do they call AddEfficiencyMeters, which replaces the analyzer's
 * whole link set; Remove deletes the links before the analyzer. Each step opens its own context
 * and saves on its own, so a failure in a later step returns an error while the earlier saves stay
 * in place. Caught errors go to ViewModelExceptionHelper.Report with a Korean context label and
 * are returned as State Other.
 */
using MelroLix.ZeroEnergy;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix.ViewModels
{
    public class EfficiencyAnalyzerViewModel
    {
        public List<EfficiencyAnalyzer> EfficiencyAnalyzers { get; }

        public EfficiencyAnalyzerViewModel(String searchWord = null)
        {
            EfficiencyAnalyzers = new List<EfficiencyAnalyzer>();
            using (var entities = new BemsEntities(Helper.ConnectionString))
            {
                // Keeps the analyzers whose name contains searchWord, in creation order; this list
                // is a one-time snapshot that the write methods below never update.
                EfficiencyAnalyzers = entities.EfficiencyAnalyzer.Where(w => searchWord == null || w.EfficiencyAnalyzerName.Contains(searchWord))
                    .OrderBy(o => o.CreateTime)
                    .ToList();
            }
        }

        public ActionResult Add(EfficiencyAnalyzer analyzer, List<Guid> powerMeters, List<Guid> gasMeters, List<Guid> calorimeters)
        {
            // A new ActionResult counts as success; later steps check whether State is still
            // Success before they continue.
            ActionResult result = new ActionResult();
            var newEfficiencyAnalyzerId = Guid.Empty;
            // Exist returns false when its own query fails, so a lookup error lets Add go on to
            // the insert.
            if (!Exist(analyzer.EfficiencyAnalyzerName))
            {
                using (var entities = new BemsEntities(Helper.ConnectionString))
                {
                    try
                    {
                        var efficiencyAnalyzer = analyzer.NewEfficiencyAnalyzer();
                        // The id is read from the new object before saving, because the meter
                        // links are written against it later.
                        newEfficiencyAnalyzerId = efficiencyAnalyzer.EfficiencyAnalyzerId;
                        entities.EfficiencyAnalyzer.Add(efficiencyAnalyzer);
                        entities.SaveChanges();
                    }
                    catch (Exception ex)
                    {
                        ViewModelExceptionHelper.Report(ex, "효율 분석기 등록");
                        result.State = ActionState.Other;
                        result.Message = ex.Message;
                    }
                }
                // Links are written only after the analyzer row exists; if the insert fails, the
                // meter lists are ignored.
                if (result.State == ActionState.Success)
                {
                    result = AddEfficiencyMeters(newEfficiencyAnalyzerId, powerMeters, gasMeters, calorimeters);
                }
            }
            else
            {
                result.State = ActionState.DuplicatedName;
                result.Message = $"'{analyzer.EfficiencyAnalyzerName}'은(는) 이미 목록에 있습니다.";
            }
            return result;
        }

        public ActionResult AddEfficiencyMeters(Guid analyzerId, List<Guid> powerMeters, List<Guid> gasMeters, List<Guid> calorimeters)
        {
            
            // This method replaces the links rather than adding to them: all existing links are
            // deleted and saved first, so empty lists leave the analyzer with no meters.
            ActionResult result = RemoveEfficiencyMeters(analyzerId);
            if (result.State != ActionState.Success) { return result; }
            
            // The removal's result has been checked, so a fresh ActionResult starts the insert
            // step.
            result = new ActionResult();
            using (var entities = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    var deleteTargetPower = entities.EfficiencyByPower.Where(w => w.EfficiencyAnalyzerId == analyzerId);
                    entities.EfficiencyByPower.RemoveRange(deleteTargetPower);
                    var deleteTargetGas = entities.EfficiencyByGas.Where(w => w.EfficiencyAnalyzerId == analyzerId);
                    entities.EfficiencyByGas.RemoveRange(deleteTargetGas);
                    var deleteTargetCalorie = entities.EfficiencyByCalorie.Where(w => w.EfficiencyAnalyzerId == analyzerId);
                    entities.EfficiencyByCalorie.RemoveRange(deleteTargetCalorie);
                    // New links from all three lists are saved by one SaveChanges at the end. If
                    // it fails, none of them is stored, but the old links are already gone. A null
                    // list throws inside the try and becomes State Other.
                    powerMeters.ForEach(powerMeterId =>
                    {
                        entities.EfficiencyByPower.Add(new EfficiencyByPower()
                        {
                            EfficiencyAnalyzerId = analyzerId,
                            PowerMeterId         = powerMeterId,
                            CreateTime           = DateTime.Now,
                        });
                        // Waits 10 ms between rows so that consecutive DateTime.Now stamps are
                        // spaced apart; the same pause follows every gas and heat meter row.
                        System.Threading.Thread.Sleep(10);
                    });
                    gasMeters.ForEach(gasMeterId =>
                    {
                        entities.EfficiencyByGas.Add(new EfficiencyByGas()
                        {
                            EfficiencyAnalyzerId = analyzerId,
                            GasMeterId           = gasMeterId,
                            CreateTime           = DateTime.Now,
                        });
                        System.Threading.Thread.Sleep(10);
                    });
                    calorimeters.ForEach(calorieMeterId => 
                    {
                        entities.EfficiencyByCalorie.Add(new EfficiencyByCalorie()
                        {
                            EfficiencyAnalyzerId = analyzerId,
                            CalorimeterId        = calorieMeterId,
                            CreateTime           = DateTime.Now,
                        });
                        System.Threading.Thread.Sleep(10);
                    });
                    entities.SaveChanges();
                }
                catch (Exception ex)
                {
                    ViewModelExceptionHelper.Report(ex, "효율 분석기 계측기 연결 저장");
                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }
            return result;
        }

        public ActionResult Edit(EfficiencyAnalyzer analyzer, List<Guid> powerMeters, List<Guid> gasMeters, List<Guid> calorimeters)
        {
            ActionResult result = new ActionResult();
            using (var entities = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    var entity = entities.EfficiencyAnalyzer.Where(w => w.EfficiencyAnalyzerId == analyzer.EfficiencyAnalyzerId).SingleOrDefault();
                    if (entity != null)
                    {
                        // The duplicate check skips the analyzer's own row, so it can be saved
                        // under its unchanged name; renaming A to B fails only if another analyzer
                        // is already named B.
                        if (entities.EfficiencyAnalyzer.Where(w => w.EfficiencyAnalyzerId != entity.EfficiencyAnalyzerId).Where(w => w.EfficiencyAnalyzerName == analyzer.EfficiencyAnalyzerName).Any())
                        {
                            result.State = ActionState.DuplicatedName;
                            result.Message = $"'{analyzer.EfficiencyAnalyzerName}'은(는) 이미 목록에 있습니다.";
                        }
                        else
                        {
                            // Only building, name and LowerLimit are copied; the other fields of
                            // the passed analyzer are ignored.
                            entity.BuildingId              = analyzer.BuildingId;
                            entity.EfficiencyAnalyzerName  = analyzer.EfficiencyAnalyzerName;
                            entity.LowerLimit              = analyzer.LowerLimit;
                            entities.SaveChanges();
                        }
                    }
                    else
                    {
                        result.State = ActionState.EntityNotFound;
                        result.Message = "지정한 효율 분석 정보를 찾을 수 없습니다.";
                    }
                }
                catch (Exception ex)
                {
                    ViewModelExceptionHelper.Report(ex, "효율 분석기 수정");
                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }
            // Meters are relinked only after a successful update; a duplicate name or a missing
            // analyzer leaves the existing links untouched.
            if (result.State == ActionState.Success)
            {
                result = AddEfficiencyMeters(analyzer.EfficiencyAnalyzerId, powerMeters, gasMeters, calorimeters);
            }
            return result;
        }

        public ActionResult Remove(EfficiencyAnalyzer analyzer)
        {
            return Remove(analyzer.EfficiencyAnalyzerId);
        }

        public ActionResult Remove(Guid id)
        {
            // Links are deleted first so that no link row is left pointing to a removed analyzer;
            // if the analyzer is then not found, its links are still gone and EntityNotFound is
            // returned.
            ActionResult result = RemoveEfficiencyMeters(id);
            if(result.State != ActionState.Success) { return result; }
            
            result = new ActionResult();
            using (var entities = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    var entity = entities.EfficiencyAnalyzer.Where(w => w.EfficiencyAnalyzerId == id).SingleOrDefault();
                    if (entity != null)
                    {
                        entities.EfficiencyAnalyzer.Remove(entity);
                        entities.SaveChanges();
                    }
                    else
                    {
                        result.State = ActionState.EntityNotFound;
                        result.Message = "지정한 효율 분석 정보를 찾을 수 없습니다.";
                    }
                }
                catch (Exception ex)
                {
                    ViewModelExceptionHelper.Report(ex, "효율 분석기 삭제");
                    result.State = ActionState.Other;
                    result.Message = ex.Message;
                }
            }
            return result;
        }

        public ActionResult RemoveEfficiencyMeters(Guid analyzerId)
        {
            ActionResult result = new ActionResult();
            using (var entities = new BemsEntities(Helper.ConnectionString))
            {
                 try
                 {
                     // All three sets are deleted by one SaveChanges; for an analyzer with no
                     // links nothing is deleted and the result is still success.
                     var powers = entities.EfficiencyByPower.Where(w => w.EfficiencyAnalyzerId == analyzerId);
                     var gases = entities.EfficiencyByGas.Where(w => w.EfficiencyAnalyzerId == analyzerId);
                     var calories = entities.EfficiencyByCalorie.Where(w => w.EfficiencyAnalyzerId == analyzerId);
                     if (powers!= null)
                     {
                         entities.EfficiencyByPower.RemoveRange(powers);
                     }
                     if (gases != null)
                     {
                         entities.EfficiencyByGas.RemoveRange(gases);
                     }
                     if (calories != null)
                     {
                         entities.EfficiencyByCalorie.RemoveRange(calories);
                     }
                     entities.SaveChanges();
                 }
                 catch (Exception ex)
                 {
                     ViewModelExceptionHelper.Report(ex, "효율 분석기 계측기 연결 삭제");
                     result.State = ActionState.Other;
                     result.Message = ex.Message;
                 }
            }
            return result;
        }

        private bool Exist(String name)
        {
            using (var entities = new BemsEntities(Helper.ConnectionString))
            {
                try
                {
                    // The method returns from inside the using block, so the false at the end is
                    // reached only when this query threw.
                    return entities.EfficiencyAnalyzer.Any(a => a.EfficiencyAnalyzerName == name);
                }
                catch(Exception ex)
                {
                    ViewModelExceptionHelper.Report(ex, "효율 분석기 중복 확인");
                }
            }
            return false;
        }
    }
}
