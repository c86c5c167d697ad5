-- Test database: small PostGIS tables of points, lines and polygons in a column named the_geom,
-- and points whose first row has a NULL geometry.
CREATE EXTENSION IF NOT EXISTS postgis;
DROP TABLE IF EXISTS punti, linee, poligoni, nulli;
CREATE TABLE punti (gid serial PRIMARY KEY, nome text, valore integer, the_geom geometry(Point, 3003));
CREATE TABLE linee (gid serial PRIMARY KEY, nome text, valore integer, the_geom geometry(MultiLineString, 3003));
CREATE TABLE poligoni (gid serial PRIMARY KEY, nome text, valore integer, the_geom geometry(Polygon, 3003));
CREATE TABLE nulli (gid serial PRIMARY KEY, nome text, the_geom geometry(Point, 3003));
INSERT INTO punti (nome, valore, the_geom) VALUES
  ('alfa', 1, ST_GeomFromText('POINT(110 210)', 3003)),
  ('beta', 2, ST_GeomFromText('POINT(150 250)', 3003));
INSERT INTO linee (nome, valore, the_geom) VALUES
  ('fiume', 7, ST_GeomFromText('MULTILINESTRING((100 200, 160 260), (120 200, 160 220))', 3003));
INSERT INTO poligoni (nome, valore, the_geom) VALUES
  ('campo', 10, ST_GeomFromText('POLYGON((100 200, 140 200, 140 240, 100 240, 100 200), (110 210, 110 220, 120 220, 120 210, 110 210))', 3003)),
  ('bosco', 20, ST_GeomFromText('POLYGON((150 200, 190 200, 190 240, 150 240, 150 200))', 3003));
INSERT INTO nulli (nome, the_geom) VALUES
  ('senza', NULL),
  ('gamma', ST_GeomFromText('POINT(120 230)', 3003));
