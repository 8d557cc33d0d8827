/*
 * Builds paged user queries from a caller-supplied filter tree and sort list by turning them into
 * LINQ expression trees. GetPageListAsyncByDynamic first narrows the query with the plain
 * predicate, then with BuildFilter. BuildFilter recurses through child filters and calls
 * BuildCondition for each node that names a field; conditions find their property path through
 * GetMember and parse their text values with ConvertValue. Sorts are applied in list order through
 * ApplySort, and the optional orderBy lambda comes last as the lowest-priority key. Bad field
 * names, operators, logic words, directions or values raise BusinessException.
 */
using System.Globalization;
using System.Linq.Expressions;
using System.Reflection;
using DataAccess.Aldara.Abstract;
using Domain.Aldara.Entities;
using Microsoft.EntityFrameworkCore;
using QUASATEC.Core.Dynamic;
using QUASATEC.Core.Exceptions.CustomExceptions;
using QUASATEC.Core.Interfaces;
using QUASATEC.Core.Paging;
using QUASATEC.Core.Repositories;

namespace DataAccess.Aldara.EF.Concrete;

/// <summary>
/// Repository for users, the principal of claim and screen links.
/// </summary>
public class UserDal : EfRepositoryBase<User, AldaraDbContext>, IUserDal
{
	public UserDal(AldaraDbContext context) : base(context)
	{

	}

	/// <summary>
	/// The filter tree and the sorts are turned into LINQ expressions on User, so the whole query,
	/// count and page included, runs in the database.
	/// </summary>
	public async Task<IPaginate<User>> GetPageListAsyncByDynamic(Dynamic dynamic,
		Expression<Func<User, bool>> predicate = null,
		Expression<Func<User, object>> orderBy = null,
		int pageIndex = 0, int pageSize = 10,
		bool enableTracking = true,
		IQueryable<User> query = null,
		CancellationToken cancellationToken = default)
	{
		// A query passed in by the caller becomes the base, so whatever was already composed on it
		// is kept.
		IQueryable<User> queryable = query ?? Context.Set<User>();
		if (!enableTracking) queryable = queryable.AsNoTracking();
		if (predicate != null) queryable = queryable.Where(predicate);

		if (dynamic?.Filter != null)
		{
			ParameterExpression parameter = Expression.Parameter(typeof(User), "x");
			Expression body = BuildFilter(dynamic.Filter, parameter);
			// BuildFilter returns null when no node in the tree names a field, and then no Where
			// is added.
			if (body != null) queryable = queryable.Where(Expression.Lambda<Func<User, bool>>(body, parameter));
		}

		// Once one ordering is applied, later keys must use ThenBy; calling OrderBy again would
		// replace the earlier keys instead of refining them.
		bool ordered = false;
		if (dynamic?.Sorts != null)
		{
			// Null entries and entries with a blank field are skipped rather than rejected.
			foreach (Sort sort in dynamic.Sorts.Where(s => !string.IsNullOrWhiteSpace(s?.Field)))
			{
				queryable = ApplySort(queryable, sort, ordered);
				ordered = true;
			}
		}

		// The cast holds because ordered is set only after ApplySort has wrapped the query in an
		// OrderBy or ThenBy call.
		if (orderBy != null)
			queryable = ordered ? ((IOrderedQueryable<User>)queryable).ThenBy(orderBy) : queryable.OrderBy(orderBy);

		return await queryable.ToPaginateAsync(pageIndex, pageSize, 0, cancellationToken);
	}

	/// <summary>
	/// A node's own condition (when it names a field) and its child nodes are joined with its Logic,
	/// "and" unless "or" is given. A node with nothing to test gives null and filters nothing.
	/// </summary>
	private static Expression BuildFilter(Filter filter, ParameterExpression parameter)
	{
		List<Expression> parts = new();
		if (!string.IsNullOrWhiteSpace(filter.Field))
			parts.Add(BuildCondition(filter, parameter));

		if (filter.Filters != null)
		{
			foreach (Filter child in filter.Filters.Where(f => f != null))
			{
				Expression childExpression = BuildFilter(child, parameter);
				if (childExpression != null) parts.Add(childExpression);
			}
		}

		if (parts.Count == 0) return null;

		// For example, a Logic of " OR " becomes "or", and null or blank becomes "and".
		string logic = string.IsNullOrWhiteSpace(filter.Logic) ? "and" : filter.Logic.Trim().ToLowerInvariant();
		if (logic is not ("and" or "or"))
			throw new BusinessException($"Geçersiz filtre bağlacı: {filter.Logic}");

		// Parts fold from the left, so [a, b, c] with "or" gives (a || b) || c; a single part is
		// returned unchanged.
		return parts.Aggregate((left, right) => logic == "or" ? Expression.OrElse(left, right) : Expression.AndAlso(left, right));
	}

	private static Expression BuildCondition(Filter filter, ParameterExpression parameter)
	{
		Expression member = GetMember(parameter, filter.Field);
		Type type = member.Type;
		Type underlying = Nullable.GetUnderlyingType(type) ?? type;
		// This is true for string and int? but false for int.
		bool canBeNull = !type.IsValueType || Nullable.GetUnderlyingType(type) != null;
		string op = (filter.Operator ?? "eq").Trim().ToLowerInvariant();

		switch (op)
		{
			case "isnull":
				// A member that cannot be null makes isnull the constant false and isnotnull the
				// constant true.
				return canBeNull ? Expression.Equal(member, Expression.Constant(null, type)) : Expression.Constant(false);
			case "isnotnull":
				return canBeNull ? Expression.NotEqual(member, Expression.Constant(null, type)) : Expression.Constant(true);
			case "startswith":
			case "endswith":
			case "contains":
			case "doesnotcontain":
			{
				if (type != typeof(string))
					throw new BusinessException($"'{filter.Operator}' filtresi yalnızca metin alanlarında kullanılabilir: {filter.Field}");
				string methodName = op switch
				{
					"startswith" => nameof(string.StartsWith),
					"endswith" => nameof(string.EndsWith),
					_ => nameof(string.Contains)
				};
				MethodInfo method = typeof(string).GetMethod(methodName, new[] { typeof(string) })!;
				// The null test comes first, so a null column gives false instead of calling a
				// method on null. Because doesnotcontain negates the whole expression, null
				// columns do match it. A null Value searches for the empty string, which every
				// non-null string contains.
				Expression call = Expression.AndAlso(Expression.NotEqual(member, Expression.Constant(null, typeof(string))),
					Expression.Call(member, method, Expression.Constant(filter.Value ?? string.Empty)));
				return op == "doesnotcontain" ? Expression.Not(call) : call;
			}
		}

		// The constant is typed as the member's own type, so Equal works on nullable members: "5"
		// against int? becomes 5 typed as int?. Parsing happens before the operator is checked, so
		// an unknown operator with an unparsable value reports the value error.
		Expression value = Expression.Constant(ConvertValue(filter.Value, type, underlying, filter.Field), type);

		// Strings are ordered through string.Compare and enums through their numeric value, since
		// the comparison operators are not defined for them.
		if (op is "lt" or "lte" or "gt" or "gte")
		{
			if (underlying == typeof(string))
			{
				// string.Compare(member, value) is then compared with 0, so "gt" means the member
				// sorts after the value.
				member = Expression.Call(typeof(string).GetMethod(nameof(string.Compare), new[] { typeof(string), typeof(string) })!, member, value);
				value = Expression.Constant(0);
			}
			else if (underlying.IsEnum)
			{
				Type numeric = Enum.GetUnderlyingType(underlying);
				// A nullable enum converts to the nullable form of its numeric type, so both sides
				// share one type; a byte-based enum? becomes byte?.
				Type target = type == underlying ? numeric : typeof(Nullable<>).MakeGenericType(numeric);
				member = Expression.Convert(member, target);
				value = Expression.Convert(value, target);
			}
		}

		return op switch
		{
			"eq" or "=" or "==" => Expression.Equal(member, value),
			"neq" or "!=" or "<>" => Expression.NotEqual(member, value),
			"lt" => Expression.LessThan(member, value),
			"lte" => Expression.LessThanOrEqual(member, value),
			"gt" => Expression.GreaterThan(member, value),
			"gte" => Expression.GreaterThanOrEqual(member, value),
			_ => throw new BusinessException($"Geçersiz filtre operatörü: {filter.Operator}")
		};
	}

	/// <summary>
	/// Field names are matched without regard to case; a dotted name walks into navigation
	/// properties.
	/// </summary>
	private static Expression GetMember(Expression instance, string field)
	{
		Expression member = instance;
		// "Role.Name" walks Role, then Name. Empty segments are dropped, so "a..b" reads as "a.b".
		foreach (string name in field.Split('.', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
		{
			PropertyInfo property = member.Type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)
				?? throw new BusinessException($"Geçersiz alan adı: {field}");
			member = Expression.Property(member, property);
		}

		// A field made only of dots or spaces yields no segments and leaves member unchanged.
		if (member == instance) throw new BusinessException($"Geçersiz alan adı: {field}");
		return member;
	}

	private static object ConvertValue(string value, Type type, Type underlying, string field)
	{
		if (value == null)
		{
			// A null value is allowed only for types that can hold null; a plain value type needs
			// a value.
			if (!type.IsValueType || Nullable.GetUnderlyingType(type) != null) return null;
			throw new BusinessException($"'{field}' alanı için değer girilmelidir.");
		}

		try
		{
			if (underlying == typeof(string)) return value;
			// Enum names are matched without regard to case.
			if (underlying.IsEnum) return Enum.Parse(underlying, value, true);
			if (underlying == typeof(Guid)) return Guid.Parse(value);
			if (underlying == typeof(DateTime)) return DateTime.Parse(value, CultureInfo.InvariantCulture);
			// "0" and "1" are accepted for bool in addition to the forms Convert.ChangeType
			// parses.
			if (underlying == typeof(bool) && (value == "0" || value == "1")) return value == "1";
			return Convert.ChangeType(value, underlying, CultureInfo.InvariantCulture);
		}
		catch (Exception e) when (e is FormatException or InvalidCastException or OverflowException or ArgumentException)
		{
			// Only these parse failures become BusinessException; any other exception propagates
			// unchanged.
			throw new BusinessException($"'{field}' alanı için geçersiz değer: {value}");
		}
	}

	private static IQueryable<User> ApplySort(IQueryable<User> queryable, Sort sort, bool thenBy)
	{
		string dir = string.IsNullOrWhiteSpace(sort.Dir) ? "asc" : sort.Dir.Trim().ToLowerInvariant();
		if (dir is not ("asc" or "desc"))
			throw new BusinessException($"Geçersiz sıralama yönü: {sort.Dir}");

		ParameterExpression parameter = Expression.Parameter(typeof(User), "x");
		Expression member = GetMember(parameter, sort.Field);
		LambdaExpression keySelector = Expression.Lambda(member, parameter);

		// The thenBy flag comes from the caller's ordered state, and the direction picks the
		// descending variant.
		string methodName = (thenBy, dir) switch
		{
			(false, "asc") => nameof(Queryable.OrderBy),
			(false, _) => nameof(Queryable.OrderByDescending),
			(true, "asc") => nameof(Queryable.ThenBy),
			_ => nameof(Queryable.ThenByDescending)
		};

		// Queryable's ordering methods are generic in the key type, so member.Type is passed.
		// Quote keeps the key selector as an expression the provider can translate.
		MethodCallExpression call = Expression.Call(typeof(Queryable), methodName, new[] { typeof(User), member.Type },
			queryable.Expression, Expression.Quote(keySelector));
		// The call is built on the existing provider, so the sort stays part of the database
		// query.
		return queryable.Provider.CreateQuery<User>(call);
	}
}
