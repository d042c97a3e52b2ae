-- Stand-in for SQL Server (TDS server handing statements to PostgreSQL): the T-SQL compatibility
-- layer installed into every PostgreSQL database the stand-in serves. It gives PostgreSQL the
-- T-SQL behaviours the translated statements rely on: case-insensitive text (citext), string +,
-- comparisons between strings and numbers/dates, bit = 1, the T-SQL functions used by the code,
-- and INFORMATION_SCHEMA / sys catalog views with case-insensitive names.
-- Idempotent: run on every database creation and by the setup script.

CREATE EXTENSION IF NOT EXISTS citext;

-- T-SQL converts 0/1 to bit on assignment (INSERT ... VALUES (1) into a bit column).
UPDATE pg_catalog.pg_cast SET castcontext = 'a'
 WHERE castsource = 'integer'::regtype AND casttarget = 'boolean'::regtype AND castcontext <> 'a';

-- Case map: the spelling of table and column names as created through the stand-in.
CREATE TABLE IF NOT EXISTS tsql_names (name citext PRIMARY KEY, original text NOT NULL);

-- string + string
CREATE OR REPLACE FUNCTION tsql_concat(text, text) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT $1 || $2';
DO $$
BEGIN
  IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = '+' AND oprleft = 'text'::regtype AND oprright = 'text'::regtype) THEN
    CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = tsql_concat);
  END IF;
END $$;

-- Mixed comparisons T-SQL resolves by implicit conversion:
--   string vs number (the string is converted to the number), string vs date/time, bit vs int.
CREATE OR REPLACE FUNCTION tsql_cmp_num(a numeric, op text, b numeric) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE op WHEN '=' THEN a = b WHEN '<>' THEN a <> b WHEN '<' THEN a < b WHEN '>' THEN a > b WHEN '<=' THEN a <= b ELSE a >= b END $$;
CREATE OR REPLACE FUNCTION tsql_cmp_ts(a timestamp, op text, b timestamp) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE op WHEN '=' THEN a = b WHEN '<>' THEN a <> b WHEN '<' THEN a < b WHEN '>' THEN a > b WHEN '<=' THEN a <= b ELSE a >= b END $$;

DO $$
DECLARE
  ops text[] := ARRAY['=', '<>', '<', '>', '<=', '>='];
  names text[] := ARRAY['eq', 'ne', 'lt', 'gt', 'le', 'ge'];
  nums text[] := ARRAY['integer', 'bigint', 'smallint', 'numeric'];
  dts text[] := ARRAY['timestamp', 'date'];
  i int; n text; fn text;
BEGIN
  FOR i IN 1..6 LOOP
    FOREACH n IN ARRAY nums LOOP
      fn := 'tsql_' || names[i] || '_text_' || n;
      EXECUTE format('CREATE OR REPLACE FUNCTION %I(text, %s) RETURNS boolean LANGUAGE sql IMMUTABLE AS %L',
                     fn, n, format('SELECT tsql_cmp_num(CAST(trim($1) AS numeric), %L, $2)', ops[i]));
      IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = ops[i] AND oprleft = 'text'::regtype AND oprright = n::regtype) THEN
        EXECUTE format('CREATE OPERATOR %s (LEFTARG = text, RIGHTARG = %s, FUNCTION = %I)', ops[i], n, fn);
      END IF;
      fn := 'tsql_' || names[i] || '_' || n || '_text';
      EXECUTE format('CREATE OR REPLACE FUNCTION %I(%s, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS %L',
                     fn, n, format('SELECT tsql_cmp_num($1, %L, CAST(trim($2) AS numeric))', ops[i]));
      IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = ops[i] AND oprleft = n::regtype AND oprright = 'text'::regtype) THEN
        EXECUTE format('CREATE OPERATOR %s (LEFTARG = %s, RIGHTARG = text, FUNCTION = %I)', ops[i], n, fn);
      END IF;
    END LOOP;
    FOREACH n IN ARRAY dts LOOP
      fn := 'tsql_' || names[i] || '_text_' || n;
      EXECUTE format('CREATE OR REPLACE FUNCTION %I(text, %s) RETURNS boolean LANGUAGE sql IMMUTABLE AS %L',
                     fn, n, format('SELECT tsql_cmp_ts(CAST($1 AS timestamp), %L, $2)', ops[i]));
      IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = ops[i] AND oprleft = 'text'::regtype AND oprright = n::regtype) THEN
        EXECUTE format('CREATE OPERATOR %s (LEFTARG = text, RIGHTARG = %s, FUNCTION = %I)', ops[i], n, fn);
      END IF;
      fn := 'tsql_' || names[i] || '_' || n || '_text';
      EXECUTE format('CREATE OR REPLACE FUNCTION %I(%s, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS %L',
                     fn, n, format('SELECT tsql_cmp_ts($1, %L, CAST($2 AS timestamp))', ops[i]));
      IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = ops[i] AND oprleft = n::regtype AND oprright = 'text'::regtype) THEN
        EXECUTE format('CREATE OPERATOR %s (LEFTARG = %s, RIGHTARG = text, FUNCTION = %I)', ops[i], n, fn);
      END IF;
    END LOOP;
  END LOOP;
  -- number LIKE pattern (T-SQL converts the number to a string)
  FOREACH n IN ARRAY nums LOOP
    fn := 'tsql_like_' || n;
    EXECUTE format('CREATE OR REPLACE FUNCTION %I(%s, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS %L', fn, n, 'SELECT CAST($1 AS text) LIKE $2');
    IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = '~~' AND oprleft = n::regtype AND oprright = 'text'::regtype) THEN
      EXECUTE format('CREATE OPERATOR ~~ (LEFTARG = %s, RIGHTARG = text, FUNCTION = %I)', n, fn);
    END IF;
    fn := 'tsql_notlike_' || n;
    EXECUTE format('CREATE OR REPLACE FUNCTION %I(%s, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS %L', fn, n, 'SELECT CAST($1 AS text) NOT LIKE $2');
    IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = '!~~' AND oprleft = n::regtype AND oprright = 'text'::regtype) THEN
      EXECUTE format('CREATE OPERATOR !~~ (LEFTARG = %s, RIGHTARG = text, FUNCTION = %I)', n, fn);
    END IF;
  END LOOP;
  -- bit vs int
  FOR i IN 1..2 LOOP
    fn := 'tsql_' || names[i] || '_bool_int';
    EXECUTE format('CREATE OR REPLACE FUNCTION %I(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS %L',
                   fn, format('SELECT $1 %s ($2 <> 0)', ops[i]));
    IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = ops[i] AND oprleft = 'boolean'::regtype AND oprright = 'integer'::regtype) THEN
      EXECUTE format('CREATE OPERATOR %s (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = %I)', ops[i], fn);
    END IF;
    fn := 'tsql_' || names[i] || '_int_bool';
    EXECUTE format('CREATE OR REPLACE FUNCTION %I(integer, boolean) RETURNS boolean LANGUAGE sql IMMUTABLE AS %L',
                   fn, format('SELECT ($1 <> 0) %s $2', ops[i]));
    IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = ops[i] AND oprleft = 'integer'::regtype AND oprright = 'boolean'::regtype) THEN
      EXECUTE format('CREATE OPERATOR %s (LEFTARG = integer, RIGHTARG = boolean, FUNCTION = %I)', ops[i], fn);
    END IF;
  END LOOP;
END $$;

-- date LIKE pattern (T-SQL converts a date to its yyyy-mm-dd text, as PostgreSQL does)
CREATE OR REPLACE FUNCTION tsql_like_date(date, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT CAST($1 AS text) LIKE $2';
DO $$
BEGIN
  IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = '~~' AND oprleft = 'date'::regtype AND oprright = 'text'::regtype) THEN
    CREATE OPERATOR ~~ (LEFTARG = date, RIGHTARG = text, FUNCTION = tsql_like_date);
  END IF;
END $$;

-- T-SQL converts a string to a number on assignment (INSERT/UPDATE of an nvarchar parameter into an int column)
DO $$
DECLARE n text;
BEGIN
  FOREACH n IN ARRAY ARRAY['smallint', 'integer', 'bigint', 'numeric'] LOOP
    IF NOT EXISTS (SELECT 1 FROM pg_cast WHERE castsource = 'citext'::regtype AND casttarget = n::regtype) THEN
      EXECUTE format('CREATE CAST (citext AS %s) WITH INOUT AS ASSIGNMENT', n);
    END IF;
  END LOOP;
END $$;

-- T-SQL functions the code uses
CREATE OR REPLACE FUNCTION len(text) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT length(rtrim($1))';
CREATE OR REPLACE FUNCTION datalength(text) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT octet_length($1)';
CREATE OR REPLACE FUNCTION datalength(bytea) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT octet_length($1)';
CREATE OR REPLACE FUNCTION charindex(text, text) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT strpos(lower($2), lower($1))';
CREATE OR REPLACE FUNCTION charindex(text, text, integer) RETURNS integer LANGUAGE sql IMMUTABLE AS
  'SELECT CASE WHEN strpos(lower(substr($2, greatest($3, 1))), lower($1)) = 0 THEN 0 ELSE strpos(lower(substr($2, greatest($3, 1))), lower($1)) + greatest($3, 1) - 1 END';
CREATE OR REPLACE FUNCTION year(timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT CAST(extract(year FROM $1) AS integer)';
CREATE OR REPLACE FUNCTION month(timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT CAST(extract(month FROM $1) AS integer)';
CREATE OR REPLACE FUNCTION day(timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT CAST(extract(day FROM $1) AS integer)';
CREATE OR REPLACE FUNCTION year(text) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT year(CAST($1 AS timestamp))';
CREATE OR REPLACE FUNCTION month(text) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT month(CAST($1 AS timestamp))';
CREATE OR REPLACE FUNCTION day(text) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT day(CAST($1 AS timestamp))';
CREATE OR REPLACE FUNCTION replicate(text, integer) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT repeat($1, $2)';
CREATE OR REPLACE FUNCTION space(integer) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT repeat('' '', $1)';
CREATE OR REPLACE FUNCTION stuff(text, integer, integer, text) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT overlay($1 placing $4 from $2 for $3)';
CREATE OR REPLACE FUNCTION isnumeric(text) RETURNS integer LANGUAGE sql IMMUTABLE AS
  $$SELECT CASE WHEN $1 ~ '^\s*[-+]?([0-9]+\.?[0-9]*|\.[0-9]+)([eE][-+]?[0-9]+)?\s*$' THEN 1 ELSE 0 END$$;
CREATE OR REPLACE FUNCTION left(integer, integer) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT left(CAST($1 AS text), $2)';
CREATE OR REPLACE FUNCTION left(bigint, integer) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT left(CAST($1 AS text), $2)';
CREATE OR REPLACE FUNCTION left(numeric, integer) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT left(CAST($1 AS text), $2)';
CREATE OR REPLACE FUNCTION right(integer, integer) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT right(CAST($1 AS text), $2)';
CREATE OR REPLACE FUNCTION right(bigint, integer) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT right(CAST($1 AS text), $2)';
CREATE OR REPLACE FUNCTION right(numeric, integer) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT right(CAST($1 AS text), $2)';
CREATE OR REPLACE FUNCTION "substring"(integer, integer, integer) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT substr(CAST($1 AS text), $2, $3)';
CREATE OR REPLACE FUNCTION "substring"(numeric, integer, integer) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT substr(CAST($1 AS text), $2, $3)';
CREATE OR REPLACE FUNCTION floor(text) RETURNS numeric LANGUAGE sql IMMUTABLE AS 'SELECT floor(CAST(trim($1) AS numeric))';
CREATE OR REPLACE FUNCTION round(double precision, integer) RETURNS double precision LANGUAGE sql IMMUTABLE AS 'SELECT CAST(round(CAST($1 AS numeric), $2) AS double precision)';
CREATE OR REPLACE FUNCTION round(numeric, integer, integer) RETURNS numeric LANGUAGE sql IMMUTABLE AS 'SELECT CASE WHEN $3 = 0 THEN round($1, $2) ELSE trunc($1, $2) END';
CREATE OR REPLACE FUNCTION tsql_user_name() RETURNS text LANGUAGE sql STABLE AS 'SELECT CAST(''dbo'' AS text)';
CREATE OR REPLACE FUNCTION tsql_host_name() RETURNS text LANGUAGE sql STABLE AS 'SELECT CAST(''localhost'' AS text)';
CREATE OR REPLACE FUNCTION db_name() RETURNS text LANGUAGE sql STABLE AS 'SELECT CAST(current_database() AS text)';
CREATE OR REPLACE FUNCTION serverproperty(text) RETURNS text LANGUAGE sql STABLE AS $$
  SELECT CASE lower($1) WHEN 'engineedition' THEN '2' WHEN 'edition' THEN 'Standard Edition (stand-in)'
         WHEN 'productversion' THEN '11.0.2100.60' WHEN 'servername' THEN 'SQLSTANDIN' WHEN 'collation' THEN 'SQL_Latin1_General_CP1_CI_AS' ELSE NULL END $$;

-- SCOPE_IDENTITY(): the last identity value generated in this session.
CREATE OR REPLACE FUNCTION scope_identity() RETURNS numeric LANGUAGE plpgsql STABLE AS $$
BEGIN RETURN lastval(); EXCEPTION WHEN others THEN RETURN NULL; END $$;

CREATE OR REPLACE FUNCTION tsql_unquote(text) RETURNS text LANGUAGE sql IMMUTABLE AS $$
  SELECT lower(replace(replace(replace(split_part($1, '.', array_length(string_to_array($1, '.'), 1)), '[', ''), ']', ''), '"', '')) $$;
CREATE OR REPLACE FUNCTION object_id(text) RETURNS integer LANGUAGE sql STABLE AS $$
  SELECT COALESCE(
    (SELECT CAST(CAST(c.oid AS bigint) AS integer) FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
      WHERE n.nspname = 'public' AND c.relname = tsql_unquote($1) AND c.relkind IN ('r', 'v', 'p') LIMIT 1),
    (SELECT CAST(CAST(p.oid AS bigint) AS integer) FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace
      WHERE n.nspname = 'public' AND p.proname = tsql_unquote($1) LIMIT 1)) $$;
CREATE OR REPLACE FUNCTION object_id(text, text) RETURNS integer LANGUAGE sql STABLE AS 'SELECT object_id($1)';
-- DB_ID(): EF6's SQL Server provider asks DB_ID(N'name') IS NOT NULL (from master) before it checks a context's model.
CREATE OR REPLACE FUNCTION db_id() RETURNS integer LANGUAGE sql STABLE AS
  'SELECT CAST(CAST(oid AS bigint) AS integer) FROM pg_database WHERE datname = current_database()';
CREATE OR REPLACE FUNCTION db_id(text) RETURNS integer LANGUAGE sql STABLE AS
  'SELECT CAST(CAST(oid AS bigint) AS integer) FROM pg_database WHERE datname = tsql_unquote($1) AND NOT datistemplate';

-- DATEADD / DATEDIFF / DATEPART (the translator passes the date part as a string)
CREATE OR REPLACE FUNCTION tsql_datepart_name(text) RETURNS text LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE lower($1)
    WHEN 'yy' THEN 'year' WHEN 'yyyy' THEN 'year' WHEN 'year' THEN 'year'
    WHEN 'qq' THEN 'quarter' WHEN 'q' THEN 'quarter' WHEN 'quarter' THEN 'quarter'
    WHEN 'mm' THEN 'month' WHEN 'm' THEN 'month' WHEN 'month' THEN 'month'
    WHEN 'dy' THEN 'dayofyear' WHEN 'y' THEN 'dayofyear' WHEN 'dayofyear' THEN 'dayofyear'
    WHEN 'dd' THEN 'day' WHEN 'd' THEN 'day' WHEN 'day' THEN 'day'
    WHEN 'wk' THEN 'week' WHEN 'ww' THEN 'week' WHEN 'week' THEN 'week'
    WHEN 'dw' THEN 'weekday' WHEN 'w' THEN 'weekday' WHEN 'weekday' THEN 'weekday'
    WHEN 'hh' THEN 'hour' WHEN 'hour' THEN 'hour'
    WHEN 'mi' THEN 'minute' WHEN 'n' THEN 'minute' WHEN 'minute' THEN 'minute'
    WHEN 'ss' THEN 'second' WHEN 's' THEN 'second' WHEN 'second' THEN 'second'
    WHEN 'ms' THEN 'millisecond' WHEN 'millisecond' THEN 'millisecond'
    ELSE lower($1) END $$;
CREATE OR REPLACE FUNCTION dateadd(text, numeric, timestamp) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE tsql_datepart_name($1)
    WHEN 'year' THEN $3 + make_interval(years => CAST(trunc($2) AS integer))
    WHEN 'quarter' THEN $3 + make_interval(months => 3 * CAST(trunc($2) AS integer))
    WHEN 'month' THEN $3 + make_interval(months => CAST(trunc($2) AS integer))
    WHEN 'week' THEN $3 + make_interval(weeks => CAST(trunc($2) AS integer))
    WHEN 'hour' THEN $3 + make_interval(hours => CAST(trunc($2) AS integer))
    WHEN 'minute' THEN $3 + make_interval(mins => CAST(trunc($2) AS integer))
    WHEN 'second' THEN $3 + make_interval(secs => trunc($2))
    WHEN 'millisecond' THEN $3 + make_interval(secs => trunc($2) / 1000)
    ELSE $3 + make_interval(days => CAST(trunc($2) AS integer)) END $$;
CREATE OR REPLACE FUNCTION datediff(text, timestamp, timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $$
  SELECT CAST(CASE tsql_datepart_name($1)
    WHEN 'year' THEN extract(year FROM $3) - extract(year FROM $2)
    WHEN 'quarter' THEN (extract(year FROM $3) - extract(year FROM $2)) * 4 + extract(quarter FROM $3) - extract(quarter FROM $2)
    WHEN 'month' THEN (extract(year FROM $3) - extract(year FROM $2)) * 12 + extract(month FROM $3) - extract(month FROM $2)
    WHEN 'week' THEN floor((CAST($3 AS date) - CAST(extract(dow FROM $3) AS integer) - (CAST($2 AS date) - CAST(extract(dow FROM $2) AS integer))) / 7.0)
    WHEN 'hour' THEN extract(epoch FROM date_trunc('hour', $3) - date_trunc('hour', $2)) / 3600
    WHEN 'minute' THEN extract(epoch FROM date_trunc('minute', $3) - date_trunc('minute', $2)) / 60
    WHEN 'second' THEN extract(epoch FROM date_trunc('second', $3) - date_trunc('second', $2))
    WHEN 'millisecond' THEN extract(epoch FROM $3 - $2) * 1000
    ELSE CAST($3 AS date) - CAST($2 AS date) END AS integer) $$;
CREATE OR REPLACE FUNCTION datepart(text, timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $$
  SELECT CAST(CASE tsql_datepart_name($1)
    WHEN 'weekday' THEN extract(dow FROM $2) + 1
    WHEN 'dayofyear' THEN extract(doy FROM $2)
    WHEN 'millisecond' THEN extract(milliseconds FROM $2) - 1000 * floor(extract(second FROM $2))
    ELSE extract(year FROM $2) * 0 + date_part(tsql_datepart_name($1), $2) END AS integer) $$;
CREATE OR REPLACE FUNCTION datename(text, timestamp) RETURNS text LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE tsql_datepart_name($1) WHEN 'month' THEN trim(to_char($2, 'Month')) WHEN 'weekday' THEN trim(to_char($2, 'Day'))
         ELSE CAST(datepart($1, $2) AS text) END $$;

-- INFORMATION_SCHEMA and sys views (names case-insensitive, as with SQL Server's default collation)
CREATE SCHEMA IF NOT EXISTS tsql_information_schema;
CREATE OR REPLACE VIEW tsql_information_schema.tables AS
  SELECT CAST(current_database() AS citext) AS table_catalog, CAST('dbo' AS citext) AS table_schema,
         CAST(c.relname AS citext) AS table_name,
         CAST(CASE c.relkind WHEN 'v' THEN 'VIEW' ELSE 'BASE TABLE' END AS citext) AS table_type
    FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
   WHERE n.nspname = 'public' AND c.relkind IN ('r', 'v', 'p') AND c.relname <> 'tsql_names';
CREATE OR REPLACE VIEW tsql_information_schema.columns AS
  SELECT CAST(table_catalog AS citext) AS table_catalog, CAST('dbo' AS citext) AS table_schema,
         CAST(table_name AS citext) AS table_name, CAST(column_name AS citext) AS column_name,
         CAST(ordinal_position AS integer) AS ordinal_position, CAST(column_default AS citext) AS column_default,
         CAST(is_nullable AS citext) AS is_nullable, CAST(data_type AS citext) AS data_type,
         CAST(character_maximum_length AS integer) AS character_maximum_length,
         CAST(numeric_precision AS integer) AS numeric_precision, CAST(numeric_scale AS integer) AS numeric_scale
    FROM information_schema.columns WHERE table_schema = 'public';
CREATE OR REPLACE VIEW tsql_information_schema.routines AS
  SELECT CAST(current_database() AS citext) AS routine_catalog, CAST('dbo' AS citext) AS routine_schema,
         CAST(p.proname AS citext) AS routine_name, CAST('PROCEDURE' AS citext) AS routine_type
    FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace WHERE n.nspname = 'public';

CREATE SCHEMA IF NOT EXISTS tsql_sys;
CREATE OR REPLACE VIEW tsql_sys.objects AS
  SELECT CAST(CAST(c.oid AS bigint) AS integer) AS object_id, CAST(c.relname AS citext) AS name, 1 AS schema_id,
         CAST(CASE c.relkind WHEN 'v' THEN 'V' ELSE 'U' END AS citext) AS type,
         CAST(CASE c.relkind WHEN 'v' THEN 'VIEW' ELSE 'USER_TABLE' END AS citext) AS type_desc
    FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
   WHERE n.nspname = 'public' AND c.relkind IN ('r', 'v', 'p')
  UNION ALL
  SELECT CAST(CAST(p.oid AS bigint) AS integer), CAST(p.proname AS citext), 1, CAST('P' AS citext), CAST('SQL_STORED_PROCEDURE' AS citext)
    FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace WHERE n.nspname = 'public' AND p.proname LIKE 'sp%';
CREATE OR REPLACE VIEW tsql_sys.tables AS SELECT * FROM tsql_sys.objects WHERE type = 'U';
CREATE OR REPLACE VIEW tsql_sys.procedures AS SELECT * FROM tsql_sys.objects WHERE type = 'P';
CREATE OR REPLACE VIEW tsql_sys.columns AS
  SELECT CAST(CAST(a.attrelid AS bigint) AS integer) AS object_id, CAST(a.attname AS citext) AS name,
         CAST(a.attnum AS integer) AS column_id, NOT a.attnotnull AS is_nullable, a.attidentity <> '' AS is_identity
    FROM pg_attribute a JOIN pg_class c ON c.oid = a.attrelid JOIN pg_namespace n ON n.oid = c.relnamespace
   WHERE n.nspname = 'public' AND a.attnum > 0 AND NOT a.attisdropped;
CREATE OR REPLACE VIEW tsql_sys.schemas AS SELECT 1 AS schema_id, CAST('dbo' AS citext) AS name;
CREATE OR REPLACE VIEW tsql_sys.databases AS
  SELECT CAST(CAST(oid AS bigint) AS integer) AS database_id, CAST(datname AS citext) AS name FROM pg_database WHERE NOT datistemplate;

-- ISNULL(x, <integer>) (Translate.cs): the integer in x's type, as SQL Server converts it - a date or datetime
-- counts days from 1900-01-01, a bit is n <> 0, anything else takes the number's text.
CREATE OR REPLACE FUNCTION tsql_isnull_default(v anyelement, n integer) RETURNS anyelement LANGUAGE plpgsql IMMUTABLE AS $$
DECLARE r v%TYPE;
BEGIN
  IF pg_typeof(v) IN ('timestamp'::regtype, 'date'::regtype) THEN
    EXECUTE format('SELECT CAST(%L AS %s)', timestamp '1900-01-01' + n * interval '1 day', pg_typeof(v)) INTO r;
  ELSIF pg_typeof(v) = 'boolean'::regtype THEN
    EXECUTE format('SELECT CAST(%L AS boolean)', n <> 0) INTO r;
  ELSE
    EXECUTE format('SELECT CAST(%L AS %s)', n, pg_typeof(v)) INTO r;
  END IF;
  RETURN r;
END $$;

-- Logins and database users (Session.cs): a login is a PostgreSQL role (sa aside, its password a setting), a database
-- user a role with CONNECT granted on the database (sp_grantdbaccess)
CREATE OR REPLACE VIEW tsql_sys.syslogins AS
  SELECT CAST('sa' AS citext) AS name UNION ALL SELECT CAST(rolname AS citext) FROM pg_roles WHERE rolname !~ '^pg_';
CREATE OR REPLACE VIEW tsql_sys.sysusers AS
  SELECT CAST(r.rolname AS citext) AS name
    FROM pg_database d CROSS JOIN LATERAL aclexplode(d.datacl) a JOIN pg_roles r ON r.oid = a.grantee
   WHERE d.datname = current_database() AND a.privilege_type = 'CONNECT';
CREATE OR REPLACE VIEW tsql_sys.sysobjects AS SELECT object_id AS id, name, type AS xtype, 0 AS category FROM tsql_sys.objects;
