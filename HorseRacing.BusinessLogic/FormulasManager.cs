/*
 * Keeps the process-wide formula collection, which is loaded lazily from an XML file and saved
 * back on demand. Formulas are looked up by their Guid id, while Number gives each one a position
 * in the list. DeleteFormula renumbers the remaining formulas from 1 in list order, and
 * GetFormulaMaxNumber reads the highest number. ActiveFormulas filters the same cached list each
 * time it is read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using HorseRacing.BusinessEntities.Formula;
using HorseRacing.Common;
using HorseRacing.Common.Helpers;
using System.Linq;

namespace HorseRacing.BusinessLogic
{
    public sealed class FormulasManager
    {
        private static readonly FormulasManager _instance = new FormulasManager();
        private FormulaCollection _formulas;

        private FormulasManager()
        {
        }

        public static FormulasManager Instance => _instance;

        public FormulaCollection Formulas
        {
            get
            {
                if (_formulas == null)
                    _formulas = LoadFormulas();
                return _formulas;
            }
        }

        public List<Formula> ActiveFormulas
        {
            // FindAll builds a new list on every read, but its items are the same Formula objects,
            // so edits to them reach the collection.
            get { return Formulas.Formulas.FindAll(item => item.Active); }
        }

        public FormulaCollection LoadFormulas()
        {
            var formulaCollection = new FormulaCollection();

            if (File.Exists(PathHelper.GetFormulasFile()))
            {
                formulaCollection =
                    (FormulaCollection) XmlHelper.XmlDeserializeFromString(
                        File.ReadAllText(PathHelper.GetFormulasFile()), typeof(FormulaCollection));
            }

            return formulaCollection;
        }

        public void SaveFormulas()
        {
            var xmlString = XmlHelper.XmlSerializeToString(Instance.Formulas);
            using (
                var fs = new FileStream(PathHelper.GetFormulasFile(), FileMode.Create,
                    FileAccess.ReadWrite))
            {
                fs.Write(Encoding.UTF8.GetBytes(xmlString), 0, Encoding.UTF8.GetBytes(xmlString).Length);
            }
        }

        public Formula GetFormula(Guid id)
        {
            return Formulas.Formulas.FirstOrDefault(it => it.Id == id);
        }

        public int GetFormulaMaxNumber()
        {
            // Starting at 0 means an empty collection yields 0; formulas numbered 1, 3 and 2 yield
            // 3.
            var ret = 0;
            foreach (var formula in Formulas.Formulas)
            {
                if (formula.Number > ret)
                    ret = formula.Number;
            }
            return ret;
        }

        public void DeleteFormula(Guid id)
        {
            var formula = Formulas.Formulas.FirstOrDefault(it => it.Id == id);
            // If no formula has this id, formula is null and nothing is removed, yet the
            // renumbering below still runs.
            Formulas.Formulas.Remove(formula);
            var number = 1;
            // Renumbers by list position, so deleting the second of formulas numbered 1, 2 and 3
            // leaves the remaining two numbered 1 and 2.
            foreach (var f in Formulas.Formulas)
            {
                f.Number = number++;
            }
        }
    }
}
