-- Tables of the data layer, one per entity; columns named as the entity's properties.
-- Loaded again by tools/prepare.sh and by the tests' fixture: it starts from an empty schema.
drop schema if exists public cascade;
create schema public;
