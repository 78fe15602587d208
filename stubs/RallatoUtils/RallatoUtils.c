/*
 * Stand-in for the native RallatoUtils library that Rallato.PORep.Notation.ChartNotationRecord calls
 * (DllImport "RallatoUtils.dll"): it keeps each patient's chart notation buffer in the database table the
 * record maps, NotesAnnotationTable_dat (NoteID = patient id, Text = the stroke bytes), through the
 * MariaDB client library. The connection comes from Rallato.ini next to this library, section
 * [Database], key ConnectionString (Server, Port, Database, User ID, Password).
 * Built by Rallato/Rallato.csproj (gcc) into bin/libRallatoUtils.so, the name Mono's DllImport looks for.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <mysql.h>

typedef struct
{
	char server[256];
	char database[256];
	char user[256];
	char password[256];
	unsigned int port;
} ConnInfo;

/* Copies the value of key from a "key=value;key=value" connection string, if it is there. */
static void conn_value(const char *conn, const char *key, char *out, size_t outSize)
{
	const char *p = conn;
	size_t keyLen = strlen(key);
	while (*p)
	{
		while (*p == ' ' || *p == ';')
			p++;
		if (strncasecmp(p, key, keyLen) == 0 && p[keyLen] == '=')
		{
			const char *v = p + keyLen + 1;
			size_t n = strcspn(v, ";");
			if (n >= outSize)
				n = outSize - 1;
			memcpy(out, v, n);
			out[n] = '\0';
			return;
		}
		p += strcspn(p, ";");
	}
}

/* Reads [Database] ConnectionString from Rallato.ini in this library's folder. */
static int read_conn_info(ConnInfo *ci)
{
	Dl_info info;
	char path[4096];
	char line[2048];
	char port[32] = "3306";
	int inDatabase = 0;
	int found = 0;
	FILE *f;

	memset(ci, 0, sizeof(*ci));
	if (dladdr((void *)read_conn_info, &info) == 0 || info.dli_fname == NULL)
		return 0;
	snprintf(path, sizeof(path), "%s", info.dli_fname);
	char *slash = strrchr(path, '/');
	if (slash != NULL)
		slash[1] = '\0';
	else
		path[0] = '\0';
	strncat(path, "Rallato.ini", sizeof(path) - strlen(path) - 1);

	f = fopen(path, "r");
	if (f == NULL)
		return 0;
	while (!found && fgets(line, sizeof(line), f) != NULL)
	{
		line[strcspn(line, "\r\n")] = '\0';
		if (line[0] == '[')
			inDatabase = strncasecmp(line, "[Database]", 10) == 0;
		else if (inDatabase && strncasecmp(line, "ConnectionString=", 17) == 0)
		{
			const char *conn = line + 17;
			conn_value(conn, "Server", ci->server, sizeof(ci->server));
			conn_value(conn, "Port", port, sizeof(port));
			conn_value(conn, "Database", ci->database, sizeof(ci->database));
			conn_value(conn, "User ID", ci->user, sizeof(ci->user));
			conn_value(conn, "Password", ci->password, sizeof(ci->password));
			ci->port = (unsigned int)atoi(port);
			found = 1;
		}
	}
	fclose(f);
	return found;
}

static MYSQL *open_db(void)
{
	ConnInfo ci;
	MYSQL *db;
	if (!read_conn_info(&ci))
		return NULL;
	db = mysql_init(NULL);
	if (db == NULL)
		return NULL;
	if (mysql_real_connect(db, ci.server, ci.user, ci.password, ci.database, ci.port, NULL, 0) == NULL)
	{
		mysql_close(db);
		return NULL;
	}
	return db;
}

/*
 * Runs a query with the patient id as its one parameter and fetches the Text column into buffer
 * (at most bufferSize bytes). Returns 1 when a row was found; *length gets the stored length.
 */
static int select_notation(int patientId, void *buffer, unsigned long bufferSize, unsigned long *length)
{
	const char *sql = "SELECT Text FROM NotesAnnotationTable_dat WHERE NoteID = ?";
	MYSQL *db = open_db();
	MYSQL_STMT *stmt;
	MYSQL_BIND param;
	MYSQL_BIND result;
	my_bool isNull = 0;
	char dummy;
	int found = 0;

	*length = 0;
	if (db == NULL)
		return 0;
	stmt = mysql_stmt_init(db);
	if (stmt != NULL && mysql_stmt_prepare(stmt, sql, strlen(sql)) == 0)
	{
		memset(&param, 0, sizeof(param));
		param.buffer_type = MYSQL_TYPE_LONG;
		param.buffer = &patientId;
		memset(&result, 0, sizeof(result));
		result.buffer_type = MYSQL_TYPE_BLOB;
		result.buffer = bufferSize > 0 ? buffer : &dummy;
		result.buffer_length = bufferSize;
		result.length = length;
		result.is_null = &isNull;
		if (mysql_stmt_bind_param(stmt, &param) == 0 && mysql_stmt_execute(stmt) == 0
			&& mysql_stmt_bind_result(stmt, &result) == 0)
		{
			int rc = mysql_stmt_fetch(stmt);
			if ((rc == 0 || rc == MYSQL_DATA_TRUNCATED) && !isNull)
				found = 1;
			else
				*length = 0;
		}
	}
	if (stmt != NULL)
		mysql_stmt_close(stmt);
	mysql_close(db);
	return found;
}

/* Length in bytes of the patient's stored notation strokes; 0 when there are none. */
int DTXUTILS_NotationBufferLength(int PatientId)
{
	unsigned long length;
	select_notation(PatientId, NULL, 0, &length);
	return (int)length;
}

/* Copies the patient's notation strokes into pBuffer; nonzero when the whole buffer was read. */
int DTXUTILS_GetNotationBuffer(int PatientId, void *pBuffer, int nBuffersize)
{
	unsigned long length;
	if (pBuffer == NULL || nBuffersize <= 0)
		return 0;
	if (!select_notation(PatientId, pBuffer, (unsigned long)nBuffersize, &length))
		return 0;
	return length <= (unsigned long)nBuffersize;
}

/* Inserts or replaces the patient's notation strokes; nonzero on success. */
int DTXUTILS_WriteChartNotationRecord(int PatientId, void *pBuffer, int BufferLength)
{
	const char *sql = "INSERT INTO NotesAnnotationTable_dat (NoteID, Text) VALUES (?, ?) "
		"ON DUPLICATE KEY UPDATE Text = VALUES(Text)";
	MYSQL *db;
	MYSQL_STMT *stmt;
	MYSQL_BIND params[2];
	unsigned long length = (unsigned long)BufferLength;
	int success = 0;

	if (pBuffer == NULL || BufferLength <= 0)
		return 0;
	db = open_db();
	if (db == NULL)
		return 0;
	stmt = mysql_stmt_init(db);
	if (stmt != NULL && mysql_stmt_prepare(stmt, sql, strlen(sql)) == 0)
	{
		memset(params, 0, sizeof(params));
		params[0].buffer_type = MYSQL_TYPE_LONG;
		params[0].buffer = &PatientId;
		params[1].buffer_type = MYSQL_TYPE_BLOB;
		params[1].buffer = pBuffer;
		params[1].buffer_length = length;
		params[1].length = &length;
		if (mysql_stmt_bind_param(stmt, params) == 0 && mysql_stmt_execute(stmt) == 0)
			success = 1;
	}
	if (stmt != NULL)
		mysql_stmt_close(stmt);
	mysql_close(db);
	return success;
}
