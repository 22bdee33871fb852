/*
 * Computes consensus scores for each horse in a race. For each formula, every parameter turns each
 * non-scratched horse into a number, either from its position in an ordering of the field or from
 * the parameter's rank table. Those numbers are then fed as named variables into the formula's
 * expression. FillCns drives the work: it filters the field, picks a sort order for each parameter
 * name and calls FillDict, which appends one HorseParameter per horse into a dictionary keyed by
 * horse name and, outside Standard mode, asks GetValue for the value. Each formula gets its own
 * dictionary, and its score, rounded to two places, is appended to the matching horse's CNSList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ELW.Library.Math;
using ELW.Library.Math.Tools;
using HorseRacing.BusinessEntities.Formula;
using HorseRacing.BusinessEntities.Horse;

namespace HorseRacing.BusinessLogic
{
     public  static class ConsensisHelper
     {
         /// <summary>
         /// Starting value in Standard mode: the first horse in the chosen order scores 24 and each
         /// following horse one less, so the top score is fixed whatever the field size.
         /// </summary>
         private const int MaxStandardCount = 24;
         /// <summary>
         /// Looks up one horse's value for one parameter. For the named cases it maps the horse's
         /// own field to a rank index through RankHelper.GetRankNumber and reads that entry of
         /// parameter.Ranks, so the horse's place in the list plays no part. Any other name falls
         /// to the default, which uses i as the index. An index at or past Ranks.Count yields 0
         /// instead of failing.
         /// </summary>
         private static  double GetValue(int i,FormulaParameter parameter,RaceHorseStatistics item)
         {
             int index;
             switch (parameter.Name)
             {
                 case "WGHT":
                     index = RankHelper.GetRankNumber(parameter.Name, item.WGHT);
                     // Example: with three ranks defined, an index of 3 or more gives 0 for this
                     // horse.
                     return index < parameter.Ranks.Count ? parameter.Ranks[index].Value : 0; 
                   
                 case "RB":
                     index = RankHelper.GetRankNumber(parameter.Name, item.RB);
                     return index < parameter.Ranks.Count ? parameter.Ranks[index].Value : 0;
           
                 case "AGE":
                     index = RankHelper.GetRankNumber(parameter.Name, item.AgeHorse);
                     return index < parameter.Ranks.Count ? parameter.Ranks[index].Value : 0;
                
                 case "SEX":
                     index = RankHelper.GetRankNumber(parameter.Name, item.SEX);
                     return index < parameter.Ranks.Count ? parameter.Ranks[index].Value : 0;
                
                 case "MET":
                     index = RankHelper.GetRankNumber(parameter.Name, item.MET);
                     return index < parameter.Ranks.Count ? parameter.Ranks[index].Value : 0;
              
                 case "SAT":
                     index = RankHelper.GetRankNumber(parameter.Name, item.SAT);
                     return index < parameter.Ranks.Count ? parameter.Ranks[index].Value : 0;
                 
                 case "FAV":
                     index = RankHelper.GetRankNumber(parameter.Name, item.FAV);
                     return index < parameter.Ranks.Count ? parameter.Ranks[index].Value : 0;
              
                 case "TAT":
                     index = RankHelper.GetRankNumber(parameter.Name, item.TAT);
                     return index < parameter.Ranks.Count ? parameter.Ranks[index].Value : 0;
                 
                 case "MG1":
                     index = RankHelper.GetRankNumber(parameter.Name, item.MG1);
                     return index < parameter.Ranks.Count ? parameter.Ranks[index].Value : 0;
             
                 case "MG2":
                     index = RankHelper.GetRankNumber(parameter.Name, item.MG2);
                     return index < parameter.Ranks.Count ? parameter.Ranks[index].Value : 0;
            
                 case "MG3":
                     index = RankHelper.GetRankNumber(parameter.Name, item.MG3);
                     return index < parameter.Ranks.Count ? parameter.Ranks[index].Value : 0;
            
                 case "ALL":
                     index = RankHelper.GetRankNumber(parameter.Name, item.ALL);
                     return index < parameter.Ranks.Count ? parameter.Ranks[index].Value : 0;
                 case "WOLW":
                     index = RankHelper.GetRankNumber(parameter.Name, item.WOLW);
                     return index < parameter.Ranks.Count ? parameter.Ranks[index].Value : 0;
                  case "WBTW":
                     index = RankHelper.GetRankNumber(parameter.Name, item.WBTW);
                     return index < parameter.Ranks.Count ? parameter.Ranks[index].Value : 0;
                   case "BWK":
                     index = RankHelper.GetRankNumber(parameter.Name, item.BWK);
                     return index < parameter.Ranks.Count ? parameter.Ranks[index].Value : 0;
                   default:
                     // Reached by names such as TN or LS1 that FillCns sorts by. In Advanced mode
                     // FillDict passes the horse's zero-based position in that order, so the first
                     // horse reads Ranks[0], the second Ranks[1], and so on.
                     return i < parameter.Ranks.Count ? parameter.Ranks[i].Value : 0;
            }
         }

         /// <summary>
         /// Adds one HorseParameter for the given parameter to each horse in innerList, in list
         /// order. It appends to that horse's list, so a formula's parameters build up side by side
         /// under one horse-name key. The caller owns the dictionary, and the order of innerList
         /// decides the Standard values.
         /// </summary>
         private static void FillDict(List<RaceHorseStatistics> innerList,FormulaMode mode,FormulaParameter parameter,Dictionary<string, List<HorseParameter>> horseParameters)
         {
               // v is a countdown score in Standard mode and a position counter in the other
               // modes.
               int v =  mode == FormulaMode.Standard ? MaxStandardCount : 0;
                 foreach (var horseStatistics in innerList)
                 {
                        var p = new HorseParameter();
                        p.Parameter = parameter;
                        // The post-decrement assigns before lowering, so four horses get 24, 23,
                        // 22 and 21. Standard never consults the rank table, so GetValue is only
                        // reached in the other modes.
                        p.Value = mode == FormulaMode.Standard ? v-- : GetValue(v, parameter, horseStatistics);
                        // Two entries with the same Horse name both append to one list, which
                        // gives that key two values for the same parameter.
                        if (horseParameters.ContainsKey(horseStatistics.Horse))
                           {
                                  horseParameters[horseStatistics.Horse].Add(p);
                           }
                        else
                           {
                                  horseParameters.Add(horseStatistics.Horse, new List<HorseParameter>() { p });
                           }
                        // Only Advanced moves the position forward. In any other non-Standard mode
                        // v stays 0, so the default case in GetValue reads Ranks[0] for every
                        // horse.
                        if(mode == FormulaMode.Advanced)
                            {
                                  v++;
                            }
                 }
         }
         /// <summary>
         /// Entry point: computes every formula's score for each non-scratched horse and appends it
         /// to that horse's CNSList. It returns at once, changing nothing, when formulas is null or
         /// empty. Results accumulate, so a second call adds a second set of entries.
         /// </summary>
         public static void FillCns(List<Formula> formulas,List<RaceHorseStatistics> statistics)
         {
              if (formulas ==null|| formulas.Count==0) return;
              // Scratched horses (Scratching not 0) are dropped before any ranking, so they get no
              // scores and do not shift other horses' positions.
              var innerList = new List<RaceHorseStatistics>();
              foreach (var horseStatistics in statistics)
              {
                  if (horseStatistics.Scratching == 0)
                     {
                           innerList.Add(horseStatistics);
                     }
              }
              foreach (var formula in formulas)
              {
                  // A new dictionary for each formula keeps one formula's variables out of the
                  // next formula's calculation.
                  var horseParameters = new Dictionary<string,List<HorseParameter>>();
                  foreach (var parameter in formula.Parameters)
                  {
                      // The name decides the order in which horses reach FillDict. OrderBy sorts
                      // ascending and keeps input order for ties, so the lowest value comes first
                      // and gets 24 in Standard mode or rank entry 0 in Advanced mode. A name that
                      // matches no case adds no variable for any horse.
                      switch (parameter.Name)
                      {
                          case "TN":
                              // Example: in Standard mode the horse with the lowest TabNo gets 24,
                              // the next 23.
                              FillDict(innerList.OrderBy(it => it.TabNo).ToList(), formula.Mode, parameter, horseParameters);
                              break;
                          case "LS3":
                              FillDict(innerList.OrderBy(it => it.ST3).ToList(), formula.Mode, parameter, horseParameters);
                              break;
                          case "LS2":
                              FillDict(innerList.OrderBy(it => it.ST2).ToList(), formula.Mode, parameter, horseParameters);
                              break;
                          case "LS1":
                              FillDict(innerList.OrderBy(it => it.ST1).ToList(), formula.Mode, parameter, horseParameters);
                              break;
                          case "BP":
                              FillDict(innerList.OrderBy(it => it.BarrierPosition).ToList(), formula.Mode, parameter, horseParameters);
                              break;
                          case "API":
                              FillDict(innerList.OrderBy(it => it.Rank).ToList(), formula.Mode, parameter, horseParameters);
                              break;
                          case "WR":
                              FillDict(innerList.OrderBy(it => it.WR).ToList(), formula.Mode, parameter, horseParameters);
                              break;
                          case "PR":
                              FillDict(innerList.OrderBy(it => it.PR).ToList(), formula.Mode, parameter, horseParameters);
                              break;
                          case "RP":
                              FillDict(innerList.OrderBy(it => it.RP).ToList(), formula.Mode, parameter, horseParameters);
                              break;
                          case "BRR":
                              FillDict(innerList.OrderBy(it => it.BRR).ToList(), formula.Mode, parameter, horseParameters);
                              break;
                          case "PRR":
                              FillDict(innerList.OrderBy(it => it.PRR).ToList(), formula.Mode, parameter, horseParameters);
                              break;
                          case "SPR":
                              FillDict(innerList.OrderBy(it => it.SPR).ToList(), formula.Mode, parameter, horseParameters);
                              break;
                          case "BSR":
                              FillDict(innerList.OrderBy(it => it.BSR).ToList(), formula.Mode, parameter, horseParameters);
                              break;
                          case "PKR":
                              FillDict(innerList.OrderBy(it => it.PKR).ToList(), formula.Mode, parameter, horseParameters);
                              break;
                          case "LSR":
                              FillDict(innerList.OrderBy(it => it.LSR).ToList(), formula.Mode, parameter, horseParameters);
                              break;
                          case "ADR":
                              FillDict(innerList.OrderBy(it => it.ADR).ToList(), formula.Mode, parameter, horseParameters);
                              break;
                          case "AWR":
                              FillDict(innerList.OrderBy(it => it.AWR).ToList(), formula.Mode, parameter, horseParameters);
                              break;
                          case "CIS":
                              // CIS sorts by RP, the same key the RP case uses.
                              FillDict(innerList.OrderBy(it => it.RP).ToList(), formula.Mode, parameter, horseParameters);
                              break;
                          case "MPR":
                              FillDict(innerList.OrderBy(it => it.MPR).ToList(), formula.Mode, parameter, horseParameters);
                              break;
                          case "HCR":
                              FillDict(innerList.OrderBy(it => it.HCR).ToList(), formula.Mode, parameter, horseParameters);
                              break;
                          case "FIN":
                              FillDict(innerList.OrderBy(it => it.FIN).ToList(), formula.Mode, parameter, horseParameters);
                              break;
                          case "T1":
                              FillDict(innerList.OrderBy(it => it.T1).ToList(), formula.Mode, parameter, horseParameters);
                              break;
                          case "T2":
                              FillDict(innerList.OrderBy(it => it.T2).ToList(), formula.Mode, parameter, horseParameters);
                              break;
                          case "T3":
                              FillDict(innerList.OrderBy(it => it.T3).ToList(), formula.Mode, parameter, horseParameters);
                              break;
                          case "S1":
                              FillDict(innerList.OrderBy(it => it.S1).ToList(), formula.Mode, parameter, horseParameters);
                              break;
                          case "S2":
                              FillDict(innerList.OrderBy(it => it.S2).ToList(), formula.Mode, parameter, horseParameters);
                              break;
                          case "S3":
                              FillDict(innerList.OrderBy(it => it.S3).ToList(), formula.Mode, parameter, horseParameters);
                              break;
                          // MG1 to MG3 are sorted here and also have named cases in GetValue. The
                          // sort therefore shapes the Standard values, while values in the other
                          // modes come from each horse's own MG rank.
                          case "MG1":
                              FillDict(innerList.OrderBy(it => it.MG1).ToList(), formula.Mode, parameter, horseParameters);
                              break;
                          case "MG2":
                              FillDict(innerList.OrderBy(it => it.MG2).ToList(), formula.Mode, parameter, horseParameters);
                              break;
                          case "MG3":
                              FillDict(innerList.OrderBy(it => it.MG3).ToList(), formula.Mode, parameter, horseParameters);
                              break;
                          // These names pass the field unsorted. In Standard mode their values
                          // follow the input order of statistics; in the other modes GetValue
                          // derives them from each horse's own field through RankHelper.
                          case "AGE":
                              FillDict(innerList, formula.Mode, parameter, horseParameters);
                              break;
                          case "ALL":
                              FillDict(innerList, formula.Mode, parameter, horseParameters);
                              break;
                          case "WOLW":
                              FillDict(innerList, formula.Mode, parameter, horseParameters);
                              break;
                          case "WBTW":
                              FillDict(innerList, formula.Mode, parameter, horseParameters);
                              break;
                          case "SEX":
                              FillDict(innerList, formula.Mode, parameter, horseParameters);
                              break;
                          case "BWK":
                              FillDict(innerList, formula.Mode, parameter, horseParameters);
                              break;
                          case "WGHT":
                              FillDict(innerList, formula.Mode, parameter, horseParameters);
                              break;
                          case "RB":
                              FillDict(innerList, formula.Mode, parameter, horseParameters);
                              break;
                          case "MET":
                              FillDict(innerList, formula.Mode, parameter, horseParameters);
                              break;
                          case "SAT":
                              FillDict(innerList, formula.Mode, parameter, horseParameters);
                              break;
                          case "FAV":
                              FillDict(innerList, formula.Mode, parameter, horseParameters);
                              break;
                          case "TAT":
                              FillDict(innerList, formula.Mode, parameter, horseParameters);
                              break;
                      }
                      
                  }

                  // The expression is parsed and compiled once per formula, after all parameters
                  // are filled, and then reused for every horse.
                  var expressionTree = ToolsHelper.Parser.Parse(formula.Expression);
                  var cExpression = ToolsHelper.Compiler.Compile(expressionTree);
                  foreach (var item  in horseParameters )
                  {
                      // Each stored value becomes a variable named after its parameter, matching
                      // the names the expression refers to.
                      var variableValues = new List<VariableValue>();

                      for (var i = 0; i < item.Value.Count; i++)
                          {
                               variableValues.Add(new VariableValue(item.Value[i].Value, item.Value[i].Parameter.Name));
                          }

                      // Runs only for horses that received at least one parameter. If no parameter
                      // name matched, the dictionary is empty and the formula adds nothing to any
                      // horse.
                      var score = ToolsHelper.Calculator.Calculate(cExpression, variableValues);
                      // FirstOrDefault picks the first non-scratched entry with this name, so when
                      // names repeat only that entry receives the score.
                      var horseStatistics = innerList.FirstOrDefault(it => it.Horse == item.Key);

                       if (horseStatistics != null)
                           {
                                  // The score is rounded to two decimals before storing, so 7.8163
                                  // is kept as 7.82. The CNS entry carries the formula's name so
                                  // each formula's result can be told apart in the list.
                                  horseStatistics.CNSList.Add(new CNS(){Name = formula.Name,Value = Math.Round(score,2)});
                           }
                  }
                 
              }
         }
     }
}
