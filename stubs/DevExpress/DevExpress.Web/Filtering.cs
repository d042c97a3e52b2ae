// Small working stand-in for DevExpress.Data.Filtering (the criteria objects the callers build for
// the grid's filter row, plus a small evaluator the stand-in grid filters its rows with), written
// from the callers in this repository. It is not the maker's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using DevExpress.Web.ASPxClasses;

namespace DevExpress.Data.Filtering
{
    public enum FunctionOperatorType
    {
        None, Custom, Iif, IsNull, IsNullOrEmpty, Trim, Len, Substring, Upper, Lower, Concat,
        StartsWith, EndsWith, Contains, ToStr
    }

    public enum BinaryOperatorType { Equal, NotEqual, Greater, Less, LessOrEqual, GreaterOrEqual, Like }
    public enum GroupOperatorType { And, Or }
    public enum UnaryOperatorType { Not, IsNull, Minus, Plus }

    /// <summary>Base of the filter criteria objects.</summary>
    public abstract class CriteriaOperator
    {
        public static CriteriaOperator Or(IEnumerable<CriteriaOperator> operands) { return GroupOperator.Combine(GroupOperatorType.Or, operands); }
        public static CriteriaOperator Or(params CriteriaOperator[] operands) { return GroupOperator.Combine(GroupOperatorType.Or, operands); }
        public static CriteriaOperator And(IEnumerable<CriteriaOperator> operands) { return GroupOperator.Combine(GroupOperatorType.And, operands); }
        public static CriteriaOperator And(params CriteriaOperator[] operands) { return GroupOperator.Combine(GroupOperatorType.And, operands); }

        public static bool ReferenceEqualsNull(CriteriaOperator criteria) { return ReferenceEquals(criteria, null); }

        public static string ToString(CriteriaOperator criteria) { return ReferenceEquals(criteria, null) ? string.Empty : criteria.ToString(); }

        public CriteriaOperator Clone() { return CloneCore(); }
        protected abstract CriteriaOperator CloneCore();

        /// <summary>Evaluates the criteria against a data item (used by the stand-in grid).</summary>
        public abstract object Evaluate(object item);

        internal static bool IsTrue(object value) { return value is bool && (bool)value; }
    }

    /// <summary>A data field referenced by name.</summary>
    public class OperandProperty : CriteriaOperator
    {
        public OperandProperty() { }
        public OperandProperty(string propertyName) { PropertyName = propertyName; }
        public string PropertyName { get; set; }
        protected override CriteriaOperator CloneCore() { return new OperandProperty(PropertyName); }
        public override object Evaluate(object item) { return DataItemHelper.GetValue(item, PropertyName); }
        public override string ToString() { return "[" + PropertyName + "]"; }
    }

    /// <summary>A constant value.</summary>
    public class OperandValue : CriteriaOperator
    {
        public OperandValue() { }
        public OperandValue(object value) { Value = value; }
        public object Value { get; set; }
        protected override CriteriaOperator CloneCore() { return new OperandValue(Value); }
        public override object Evaluate(object item) { return Value; }
        public override string ToString()
        {
            if (Value == null) return "null";
            if (Value is string) return "'" + ((string)Value).Replace("'", "''") + "'";
            if (Value is DateTime) return "#" + ((DateTime)Value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "#";
            return Convert.ToString(Value, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>A function applied to operands (Contains, StartsWith, ...).</summary>
    public class FunctionOperator : CriteriaOperator
    {
        private readonly List<CriteriaOperator> _operands = new List<CriteriaOperator>();

        public FunctionOperator() { }
        public FunctionOperator(FunctionOperatorType operatorType, IEnumerable<CriteriaOperator> operands)
        {
            OperatorType = operatorType;
            if (operands != null) _operands.AddRange(operands);
        }
        public FunctionOperator(FunctionOperatorType operatorType, params CriteriaOperator[] operands)
            : this(operatorType, (IEnumerable<CriteriaOperator>)operands) { }
        /// <summary>A function over an operand and a plain value (the value becomes an OperandValue).</summary>
        public FunctionOperator(FunctionOperatorType operatorType, CriteriaOperator operand, object value)
            : this(operatorType, operand, value as CriteriaOperator ?? new OperandValue(value)) { }

        public FunctionOperatorType OperatorType { get; set; }
        public IList<CriteriaOperator> Operands { get { return _operands; } }

        public new FunctionOperator Clone() { return (FunctionOperator)CloneCore(); }
        protected override CriteriaOperator CloneCore()
        {
            return new FunctionOperator(OperatorType, _operands.Select(o => ReferenceEquals(o, null) ? null : o.Clone()));
        }

        public override object Evaluate(object item)
        {
            var values = _operands.Select(o => ReferenceEquals(o, null) ? null : o.Evaluate(item)).ToArray();
            Func<int, string> text = i => i < values.Length && values[i] != null ? Convert.ToString(values[i], CultureInfo.CurrentCulture) : null;
            switch (OperatorType)
            {
                case FunctionOperatorType.Contains:
                    return text(0) != null && text(1) != null && text(0).ToUpperInvariant().Contains(text(1).ToUpperInvariant());
                case FunctionOperatorType.StartsWith:
                    return text(0) != null && text(1) != null && text(0).ToUpperInvariant().StartsWith(text(1).ToUpperInvariant(), StringComparison.Ordinal);
                case FunctionOperatorType.EndsWith:
                    return text(0) != null && text(1) != null && text(0).ToUpperInvariant().EndsWith(text(1).ToUpperInvariant(), StringComparison.Ordinal);
                case FunctionOperatorType.IsNull: return values.Length > 0 && values[0] == null;
                case FunctionOperatorType.IsNullOrEmpty: return string.IsNullOrEmpty(text(0));
                case FunctionOperatorType.Upper: return text(0) == null ? null : text(0).ToUpperInvariant();
                case FunctionOperatorType.Lower: return text(0) == null ? null : text(0).ToLowerInvariant();
                case FunctionOperatorType.Trim: return text(0) == null ? null : text(0).Trim();
                case FunctionOperatorType.Len: return text(0) == null ? (object)null : text(0).Length;
                case FunctionOperatorType.ToStr: return text(0);
                case FunctionOperatorType.Concat: return string.Concat(values.Select(v => Convert.ToString(v, CultureInfo.CurrentCulture)));
                case FunctionOperatorType.Iif:
                    return values.Length >= 3 ? (IsTrue(values[0]) ? values[1] : values[2]) : null;
                // Substring, Custom and None give null in this stub, while DevExpress's criteria
                // evaluator computes Substring and runs registered custom functions.
                default: return null;
            }
        }

        public override string ToString()
        {
            return OperatorType + "(" + string.Join(", ", _operands.Select(o => ReferenceEquals(o, null) ? "null" : o.ToString())) + ")";
        }
    }

    /// <summary>A comparison of two operands.</summary>
    public class BinaryOperator : CriteriaOperator
    {
        public BinaryOperator() { }
        public BinaryOperator(CriteriaOperator leftOperand, CriteriaOperator rightOperand, BinaryOperatorType type)
        {
            LeftOperand = leftOperand; RightOperand = rightOperand; OperatorType = type;
        }
        public BinaryOperator(string propertyName, object value, BinaryOperatorType type = BinaryOperatorType.Equal)
            : this(new OperandProperty(propertyName), new OperandValue(value), type) { }

        public CriteriaOperator LeftOperand { get; set; }
        public CriteriaOperator RightOperand { get; set; }
        public BinaryOperatorType OperatorType { get; set; }

        /// <summary>
        /// The copy shares LeftOperand and RightOperand with this instance, so later changes to an
        /// operand's properties show in both; DevExpress's Clone makes copies of the operands as
        /// well.
        /// </summary>
        protected override CriteriaOperator CloneCore() { return new BinaryOperator(LeftOperand, RightOperand, OperatorType); }

        public override object Evaluate(object item)
        {
            var left = ReferenceEquals(LeftOperand, null) ? null : LeftOperand.Evaluate(item);
            var right = ReferenceEquals(RightOperand, null) ? null : RightOperand.Evaluate(item);
            if (OperatorType == BinaryOperatorType.Like)
            {
                var l = Convert.ToString(left, CultureInfo.CurrentCulture) ?? string.Empty;
                var pattern = "^" + System.Text.RegularExpressions.Regex.Escape(Convert.ToString(right, CultureInfo.CurrentCulture) ?? string.Empty).Replace("%", ".*").Replace("_", ".") + "$";
                return System.Text.RegularExpressions.Regex.IsMatch(l, pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            }
            int cmp = Compare(left, right);
            switch (OperatorType)
            {
                case BinaryOperatorType.Equal: return cmp == 0;
                case BinaryOperatorType.NotEqual: return cmp != 0;
                case BinaryOperatorType.Greater: return left != null && right != null && cmp > 0;
                case BinaryOperatorType.Less: return left != null && right != null && cmp < 0;
                case BinaryOperatorType.GreaterOrEqual: return left != null && right != null && cmp >= 0;
                case BinaryOperatorType.LessOrEqual: return left != null && right != null && cmp <= 0;
            }
            return false;
        }

        /// <summary>Compares two values, converting the right one to the left one's type when needed.</summary>
        internal static int Compare(object left, object right)
        {
            if (left == null || right == null) return left == null ? (right == null ? 0 : -1) : 1;
            if (left.GetType() != right.GetType())
            {
                var converted = DataItemHelper.ConvertTo(right, left.GetType());
                if (converted != null) right = converted;
            }
            if (left is string && right is string) return string.Compare((string)left, (string)right, StringComparison.CurrentCultureIgnoreCase);
            try { return Comparer.Default.Compare(left, right); }
            catch (ArgumentException) { return string.Compare(left.ToString(), right.ToString(), StringComparison.CurrentCulture); }
        }

        public override string ToString()
        {
            string op = OperatorType == BinaryOperatorType.Equal ? "=" : OperatorType == BinaryOperatorType.NotEqual ? "<>"
                : OperatorType == BinaryOperatorType.Greater ? ">" : OperatorType == BinaryOperatorType.Less ? "<"
                : OperatorType == BinaryOperatorType.GreaterOrEqual ? ">=" : OperatorType == BinaryOperatorType.LessOrEqual ? "<=" : "Like";
            return LeftOperand + " " + op + " " + RightOperand;
        }
    }

    /// <summary>And/Or over several criteria.</summary>
    public class GroupOperator : CriteriaOperator
    {
        private readonly List<CriteriaOperator> _operands = new List<CriteriaOperator>();

        public GroupOperator() { }
        public GroupOperator(GroupOperatorType type, IEnumerable<CriteriaOperator> operands)
        {
            OperatorType = type;
            if (operands != null) _operands.AddRange(operands.Where(o => !ReferenceEquals(o, null)));
        }
        public GroupOperator(GroupOperatorType type, params CriteriaOperator[] operands) : this(type, (IEnumerable<CriteriaOperator>)operands) { }

        public GroupOperatorType OperatorType { get; set; }
        public IList<CriteriaOperator> Operands { get { return _operands; } }

        internal static CriteriaOperator Combine(GroupOperatorType type, IEnumerable<CriteriaOperator> operands)
        {
            var list = (operands ?? Enumerable.Empty<CriteriaOperator>()).Where(o => !ReferenceEquals(o, null)).ToList();
            if (list.Count == 0) return null;
            if (list.Count == 1) return list[0];
            return new GroupOperator(type, list);
        }

        protected override CriteriaOperator CloneCore() { return new GroupOperator(OperatorType, _operands.Select(o => o.Clone())); }

        public override object Evaluate(object item)
        {
            if (_operands.Count == 0) return true;
            return OperatorType == GroupOperatorType.And
                ? _operands.All(o => IsTrue(o.Evaluate(item)))
                : _operands.Any(o => IsTrue(o.Evaluate(item)));
        }

        public override string ToString()
        {
            return "(" + string.Join(OperatorType == GroupOperatorType.And ? " And " : " Or ", _operands.Select(o => o.ToString())) + ")";
        }
    }

    /// <summary>Not / IsNull over one operand.</summary>
    public class UnaryOperator : CriteriaOperator
    {
        public UnaryOperator() { }
        public UnaryOperator(UnaryOperatorType type, CriteriaOperator operand) { OperatorType = type; Operand = operand; }
        public UnaryOperatorType OperatorType { get; set; }
        public CriteriaOperator Operand { get; set; }
        protected override CriteriaOperator CloneCore() { return new UnaryOperator(OperatorType, ReferenceEquals(Operand, null) ? null : Operand.Clone()); }
        public override object Evaluate(object item)
        {
            var v = ReferenceEquals(Operand, null) ? null : Operand.Evaluate(item);
            switch (OperatorType)
            {
                case UnaryOperatorType.Not: return !IsTrue(v);
                case UnaryOperatorType.IsNull: return v == null;
                case UnaryOperatorType.Minus: return v == null ? null : (object)(-Convert.ToDecimal(v, CultureInfo.InvariantCulture));
                default: return v;
            }
        }
        /// <summary>
        /// Minus and Plus operators also print as IsNull(...) in this stub; DevExpress prints them
        /// with a leading minus or plus sign before the operand.
        /// </summary>
        public override string ToString() { return OperatorType == UnaryOperatorType.Not ? "Not " + Operand : "IsNull(" + Operand + ")"; }
    }
}

namespace DevExpress.Data.Filtering.Exceptions
{
    /// <summary>Raised when a criteria text cannot be understood.</summary>
    public class CriteriaParserException : Exception
    {
        public CriteriaParserException(string message) : base(message) { }
    }
}
