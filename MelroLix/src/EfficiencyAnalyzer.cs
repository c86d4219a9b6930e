/*
 * Describes one efficiency analysis for a building and turns its stored fields into display texts.
 * The building name and the three meter lists are read live from the database. Each of those
 * getters opens its own BemsEntities context from Helper.ConnectionString, runs its queries and
 * disposes the context before returning, so every read costs queries and shows current data rather
 * than loaded navigation properties. LowerLimitText needs no database. Two factory methods build
 * unsaved copies that get a fresh id and creation time but keep the building and the limit.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelroLix
{
    public class EfficiencyAnalyzer
    {
        /// <summary>
        /// Starts the three link collections as empty sets, so a new instance can be filled before
        /// anything is loaded.
        /// </summary>
        public EfficiencyAnalyzer()
        {
            this.EfficiencyByCalorie = new HashSet<EfficiencyByCalorie>();
            this.EfficiencyByGas = new HashSet<EfficiencyByGas>();
            this.EfficiencyByPower = new HashSet<EfficiencyByPower>();
        }

        public System.Guid EfficiencyAnalyzerId { get; set; }
        public System.Guid BuildingId { get; set; }
        public string EfficiencyAnalyzerName { get; set; }
        /// <summary>
        /// A percentage; zero means the limit is switched off, as LowerLimitText shows.
        /// </summary>
        public int LowerLimit { get; set; }
        public System.DateTime CreateTime { get; set; }

        public virtual Building Building { get; set; }
        public virtual ICollection<EfficiencyByCalorie> EfficiencyByCalorie { get; set; }
        public virtual ICollection<EfficiencyByGas> EfficiencyByGas { get; set; }
        public virtual ICollection<EfficiencyByPower> EfficiencyByPower { get; set; }
        public string BuildingName
        {
            get
            {
                // Queries by BuildingId in a fresh context instead of reading the Building
                // navigation property; returns null when no building has this id.
                using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
                {
                    Building building =
                        context.Building.Where(w => w.BuildingId == BuildingId)
                            .SingleOrDefault();
                    return building?.BuildingName;

                }
            }


        }


        public string LowerLimitText
        {
            get
            {
                // Zero selects the fixed not-used text; any other value, for example 15, is shown
                // as "15%".
                if (LowerLimit == 0)
                {
                    return "사용 안 함";
                }
                return string.Format("{0}%", LowerLimit);
            }
        }

        public string PowerMetersText
        {
            get
            {
                using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
                {
                    // Links are ordered by their creation time, so meters are listed in the order
                    // they were attached.
                    var etas = context.EfficiencyByPower.Where(w => w.EfficiencyAnalyzerId == EfficiencyAnalyzerId).OrderBy(o => o.CreateTime);
                    // Count() runs its own query, and the foreach runs the links query again; with
                    // no links the fixed placeholder text is returned.
                    if (etas != null && etas.Count() > 0)
                    {
                        var sbText = new System.Text.StringBuilder();
                        foreach (var item in etas)
                        {
                            // Each meter is fetched separately; a link whose meter no longer
                            // exists gives null and is left out of the text.
                            PowerMeter pm = context.PowerMeter.Where(w => w.PowerMeterId == item.PowerMeterId).SingleOrDefault();
                            if (pm != null)
                            {

                                sbText.Append(pm.PowerMeterName + ",\r\n");
                            }

                        }
                        // Every name is followed by the three-character separator ",\r\n", so
                        // removing the last three characters trims the trailing one:
                        // "A,\r\nB,\r\n" becomes "A,\r\nB".
                        return sbText.Length == 0 ? "없음" : sbText.Remove(sbText.Length - 3, 3).ToString();
                    }
                    else
                    {
                        return "없음";
                    }
                }
            }
        }

        public string GasMetersText
        {
            get
            {
                using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
                {
                    // Same steps as PowerMetersText, over gas links and GasMeter names.
                    var etas = context.EfficiencyByGas.Where(w => w.EfficiencyAnalyzerId == EfficiencyAnalyzerId).OrderBy(o => o.CreateTime);
                    if (etas != null && etas.Count() > 0)
                    {
                        var sbText = new System.Text.StringBuilder();
                        foreach (var item in etas)
                        {
                            GasMeter pm = context.GasMeter.Where(w => w.GasMeterId == item.GasMeterId).SingleOrDefault();
                            if (pm != null)
                            {

                                sbText.Append(pm.GasMeterName + ",\r\n");
                            }

                        }
                        return sbText.Length == 0 ? "없음" : sbText.Remove(sbText.Length - 3, 3).ToString();
                    }
                    else
                    {
                        return "없음";
                    }
                }
            }
        }
        public string CalorimetersText
        {
            get
            {
                using (BemsEntities context = new BemsEntities(Helper.ConnectionString))
                {
                    // Same steps as PowerMetersText, over calorie links and Calorimeter names.
                    var etas = context.EfficiencyByCalorie.Where(w => w.EfficiencyAnalyzerId == EfficiencyAnalyzerId).OrderBy(o => o.CreateTime);
                    if (etas != null && etas.Count() > 0)
                    {
                        var sbText = new System.Text.StringBuilder();
                        foreach (var item in etas)
                        {
                            Calorimeter pm = context.Calorimeter.Where(w => w.CalorimeterId == item.CalorimeterId).SingleOrDefault();
                            if (pm != null)
                            {

                                sbText.Append(pm.CalorimeterName + ",\r\n");
                            }

                        }
                        return sbText.Length == 0 ? "없음" : sbText.Remove(sbText.Length - 3, 3).ToString();
                    }
                    else
                    {
                        return "없음";
                    }
                }
            }
        }

        /// <summary>
        /// Builds an unsaved copy with a new id and the current local time, keeping the building,
        /// name and limit. Meter links are not copied, so the copy starts with the empty sets from
        /// the constructor.
        /// </summary>
        public EfficiencyAnalyzer NewEfficiencyAnalyzer()
        {
            return new EfficiencyAnalyzer
            {
                EfficiencyAnalyzerId = Guid.NewGuid(),
                BuildingId = BuildingId,
                EfficiencyAnalyzerName = EfficiencyAnalyzerName,
                LowerLimit = LowerLimit,
                CreateTime = DateTime.Now
            };
        }

        /// <summary>
        /// Works like NewEfficiencyAnalyzer but takes the copy's name from the argument instead of
        /// from this instance.
        /// </summary>
        public  EfficiencyAnalyzer Duplicate(string name)
        {
            return new EfficiencyAnalyzer
            {
                EfficiencyAnalyzerId = Guid.NewGuid(),
                BuildingId = BuildingId,
                EfficiencyAnalyzerName = name,
                LowerLimit = LowerLimit,
                CreateTime = DateTime.Now
            };
        }
    }
}
