/*
 * Stand-in for LandXmlReader.dll, the plug-in's native LandXML reader, which can't be had here.
 * Built with gcc and libxml2 into libLandXmlReader.so, which Mono loads for
 * DllImport("LandXmlReader.dll"). Strings cross as UTF-16, as CSUnmanagedLandXmlClass marshals
 * them. Every event goes to the one callback that SetReaderEventCallback registers; the host
 * glue LandXmlReaderHost.cs passes them on to the controller.
 */
#include <iconv.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <libxml/parser.h>
#include <libxml/xmlschemas.h>

typedef uint16_t utf16;
typedef void (*ReaderEvent)(int kind, int value, const utf16 *text);

/* Event kinds, as LandXmlReaderHost.cs reads them. */
enum { BEGIN = 1, RUN, END, GROUP, LOADED, GROUPS, VALIDATE_BEGIN, VALIDATE_RUN, VALIDATE_END, VALIDATE_REPORT };
/* GROUP_TYPE values of the controller. */
enum { SURFACE = 1, BREAKLINE, NETWORK, ALIGNMENT, POINT_FEATURE, LINE_FEATURE };

static const struct { const char *element; int type; } kinds[] = {
	{ "Surface", SURFACE }, { "PipeNetwork", NETWORK }, { "Alignment", ALIGNMENT },
	{ "CgPoints", POINT_FEATURE }, { "PlanFeature", LINE_FEATURE } };

typedef struct { utf16 *schema; } Reader;
typedef struct { int type; xmlChar *name; } Group;
typedef struct { Group *items; int count; } Groups;

static ReaderEvent callback;

void SetReaderEventCallback(ReaderEvent cb) { callback = cb; }

/* A zero-terminated copy of len bytes in another encoding. */
static void *convert(const char *to, const char *from, const void *in, size_t len) {
	size_t left = len * 2 + 4;
	char *out = calloc(left, 1), *p = out, *src = (char *)in;
	iconv_t cd = iconv_open(to, from);
	iconv(cd, &src, &len, &p, &left);
	iconv_close(cd);
	return out;
}

static char *to_utf8(const utf16 *s) {
	size_t n = 0;
	while (s[n]) n++;
	return convert("UTF-8", "UTF-16LE", s, n * sizeof(utf16));
}

static void send(int kind, int value, const char *text) {
	if (!callback) return;
	utf16 *w = convert("UTF-16LE", "UTF-8", text, strlen(text));
	callback(kind, value, w);
	free(w);
}

void *GetVMXmlModelListClass(void) { return calloc(1, sizeof(Reader)); }

void DisposeVMXmlModelListClass(Reader *r) {
	if (!r) return;
	free(r->schema);
	free(r);
}

static xmlDocPtr read_file(const char *path) {
	return xmlReadFile(path, NULL, XML_PARSE_NONET | XML_PARSE_NOERROR | XML_PARSE_NOWARNING);
}

static void add(Groups *g, int type, xmlChar *name) {
	g->items = realloc(g->items, (g->count + 1) * sizeof(Group));
	g->items[g->count].type = type;
	g->items[g->count++].name = name;
}

static int has_element(xmlNodePtr node, const char *name) {
	for (xmlNodePtr c = node->children; c; c = c->next)
		if (c->type == XML_ELEMENT_NODE && (!xmlStrcmp(c->name, BAD_CAST name) || has_element(c, name)))
			return 1;
	return 0;
}

/* The groups in document order; a surface with breaklines is followed by <surface>_Breakline. */
static void collect(xmlNodePtr node, Groups *g) {
	for (xmlNodePtr c = node->children; c; c = c->next) {
		int type = 0;
		if (c->type != XML_ELEMENT_NODE) continue;
		for (size_t k = 0; k < sizeof kinds / sizeof *kinds; k++)
			if (!xmlStrcmp(c->name, BAD_CAST kinds[k].element)) type = kinds[k].type;
		if (!type) {
			collect(c, g);
			continue;
		}
		xmlChar *name = xmlGetProp(c, BAD_CAST "name");
		if (!name) name = xmlStrdup(c->name);
		add(g, type, name);
		if (type == SURFACE && has_element(c, "Breakline"))
			add(g, BREAKLINE, xmlStrncatNew(name, BAD_CAST "_Breakline", -1));
	}
}

int AddXmlModel(Reader *r, const utf16 *file) {
	char *path = to_utf8(file), msg[2048];
	Groups g = { NULL, 0 };
	xmlDocPtr doc = read_file(path);
	xmlNodePtr root = doc ? xmlDocGetRootElement(doc) : NULL;
	if (!doc) {
		xmlErrorPtr error = xmlGetLastError();
		snprintf(msg, sizeof msg, "%s can't be read: line %d: %s", path, error ? error->line : 0,
			error ? error->message : "no such file\n");
		msg[strcspn(msg, "\n")] = 0;
		send(LOADED, 0, msg);
	}
	else if (!root || xmlStrcmp(root->name, BAD_CAST "LandXML")) {
		snprintf(msg, sizeof msg, "%s is not a LandXML file", path);
		send(LOADED, 0, msg);
	}
	else {
		collect(root, &g);
		snprintf(msg, sizeof msg, "Loading %s", path);
		send(BEGIN, g.count, msg);
		for (int i = 0; i < g.count; i++) {
			snprintf(msg, sizeof msg, "Reading %s", (char *)g.items[i].name);
			send(RUN, 1, msg);
			send(GROUP, g.items[i].type, (char *)g.items[i].name);
		}
		send(END, g.count, "Ready");
		snprintf(msg, sizeof msg, "%s: %d group(s) read", path, g.count);
		send(LOADED, 1, msg);
	}
	send(GROUPS, g.count, path);
	for (int i = 0; i < g.count; i++) xmlFree(g.items[i].name);
	free(g.items);
	xmlFreeDoc(doc);
	free(path);
	return g.count;
}

/* The file that the root's xsi:schemaLocation names last, in the LandXML file's folder. */
const utf16 *GetSchemaFileName(Reader *r, const utf16 *file) {
	char *path = to_utf8(file), *last = NULL, schema[4096];
	xmlDocPtr doc = read_file(path);
	xmlNodePtr root = doc ? xmlDocGetRootElement(doc) : NULL;
	xmlChar *location = root ? xmlGetNsProp(root, BAD_CAST "schemaLocation",
		BAD_CAST "http://www.w3.org/2001/XMLSchema-instance") : NULL;
	free(r->schema);
	r->schema = NULL;
	if (location)
		for (char *t = strtok((char *)location, " \t\r\n"); t; t = strtok(NULL, " \t\r\n")) last = t;
	if (last) {
		char *name = strrchr(last, '/') ? strrchr(last, '/') + 1 : last, *dir = strrchr(path, '/');
		snprintf(schema, sizeof schema, "%.*s%s", dir ? (int)(dir - path + 1) : 0, path, name);
		r->schema = convert("UTF-16LE", "UTF-8", schema, strlen(schema));
	}
	xmlFree(location);
	xmlFreeDoc(doc);
	free(path);
	return r->schema;
}

typedef struct { const char *file; int problems; } Validation;

static void report_problem(void *validation, xmlErrorPtr error) {
	Validation *v = validation;
	char msg[2048];
	v->problems++;
	snprintf(msg, sizeof msg, "%s, line %d: %s", error->file ? error->file : v->file, error->line, error->message);
	msg[strcspn(msg, "\n")] = 0;
	send(VALIDATE_REPORT, 0, msg);
}

int ValidateXmlSchema(Reader *r, const utf16 *xml, const utf16 *schema) {
	char *xmlPath = to_utf8(xml), *xsdPath = to_utf8(schema), msg[4096];
	Validation v = { xmlPath, 0 };
	int valid = 0;
	send(VALIDATE_BEGIN, 2, "Reading schema");
	xmlSchemaParserCtxtPtr parser = xmlSchemaNewParserCtxt(xsdPath);
	xmlSchemaSetParserStructuredErrors(parser, report_problem, &v);
	xmlSchemaPtr xsd = xmlSchemaParse(parser);
	if (xsd) {
		send(VALIDATE_RUN, 1, "Validating");
		xmlSchemaValidCtxtPtr validator = xmlSchemaNewValidCtxt(xsd);
		xmlSchemaSetValidStructuredErrors(validator, report_problem, &v);
		valid = xmlSchemaValidateFile(validator, xmlPath, 0) == 0;
		if (valid) send(VALIDATE_RUN, 1, "Validated");
		xmlSchemaFreeValidCtxt(validator);
		xmlSchemaFree(xsd);
	}
	xmlSchemaFreeParserCtxt(parser);
	send(VALIDATE_END, 2, "Ready");
	if (valid)
		snprintf(msg, sizeof msg, "%s is valid against %s", xmlPath, xsdPath);
	else
		snprintf(msg, sizeof msg, "%s is not valid against %s: %d problem(s)", xmlPath, xsdPath, v.problems);
	send(VALIDATE_REPORT, 0, msg);
	free(xmlPath);
	free(xsdPath);
	return valid;
}
