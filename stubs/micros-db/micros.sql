-- Stand-in for the MICROS database (a Sybase database on the MICROS server): schema micros with
-- the tables and columns that MicrosDatabaseClient's SQL names, with the column types its casts
-- need (obj_num int, emp_def.id numeric, interface_def.timeout smallint, one-letter flags 'T'/'F'),
-- plus the open checks, their print lines and their postings that the ResPosApiWeb stand-in
-- (stubs/respos) serves and changes. A little data: one restaurant, two revenue centres.
-- start.sh loads this file as role micros in one transaction; loading it again resets the data.

set client_min_messages = warning;
drop schema if exists micros cascade;
create schema micros;
set search_path = micros;

-- Network nodes. type 'W' = PC workstation node; workstation_type '4' = Workstation 4,
-- 'P' = PC workstation, 'T' = mobile tablet, 'S' = the server, 'K' = kitchen display.
create table lan_node_def (
    lan_node_seq     int primary key,
    obj_num          int not null unique,
    lan_addr         varchar(32) not null,
    ip_addr          varchar(15),
    type             char(1) not null,
    workstation_type char(1)
);

-- The restaurant, with the node of its MICROS server.
create table rest_def (
    rest_name           varchar(40) not null,
    server_lan_node_seq int references lan_node_def
);

-- Devices on the nodes. type 'W' = workstation, 'E' = API (transaction services) device.
create table dev_def (
    dvc_tbl_seq  int primary key,
    lan_node_seq int not null references lan_node_def,
    type         char(1) not null
);

-- User workstations, each on a device. chk_dtl.uws_seq names the one a check is open on.
create table uws_def (
    uws_seq     int primary key,
    obj_num     int not null unique,
    uws_dev_seq int not null references dev_def
);

-- Revenue centres (RVC); obj_num is the RVC number the program and the web service use.
create table rvc_def (
    rvc_seq int primary key,
    obj_num int not null unique,
    name    varchar(20) not null
);

create table rvc_add_def (
    obj_num                  int primary key references rvc_def (obj_num),
    ob_rvc084_on_demand_rcpt char(1) not null check (ob_rvc084_on_demand_rcpt in ('T', 'F'))
);

create table interface_def (
    obj_num int primary key,
    name    varchar(20),
    timeout smallint
);

create table hdr_def (
    obj_num int primary key,
    name    varchar(20),
    line_01 varchar(32), line_02 varchar(32), line_03 varchar(32),
    line_04 varchar(32), line_05 varchar(32), line_06 varchar(32)
);

create table trlr_def (
    obj_num int primary key,
    name    varchar(20),
    line_01 varchar(32), line_02 varchar(32), line_03 varchar(32), line_04 varchar(32),
    line_05 varchar(32), line_06 varchar(32), line_07 varchar(32), line_08 varchar(32),
    line_09 varchar(32), line_10 varchar(32), line_11 varchar(32), line_12 varchar(32)
);

-- Tender media. type 'T' = tender, 'S' = service total.
create table tmed_def (
    obj_num             int primary key,
    name                varchar(20) not null,
    type                char(1) not null,
    ob_tdec19_tips_paid char(1) not null check (ob_tdec19_tips_paid in ('T', 'F'))
);

-- Discounts and service charges. type 'S' = service charge, 'D' = discount.
create table dsvc_def (
    obj_num int primary key,
    name    varchar(20) not null,
    type    char(1) not null
);

create table emp_def (
    emp_seq         int primary key,
    obj_num         int not null unique,
    id              numeric(10) not null,
    long_first_name varchar(32),
    middle_name     varchar(32),
    long_last_name  varchar(32),
    emp_class_seq   int
);

-- Guest checks. chk_open 'T' while open; amt_due_ttl is the total due; uws_seq the workstation
-- the check is open on (null: none). tbl_obj_num/tbl_grp: the table and the check's group on it.
create table chk_dtl (
    chk_seq            int primary key,
    chk_num            int not null,
    chk_id             varchar(20) not null default '',
    rvc_seq            int not null references rvc_def,
    emp_seq            int not null references emp_def,
    tbl_obj_num        int not null,
    tbl_grp            smallint not null,
    order_type         smallint not null,
    uws_seq            int references uws_def,
    chk_open           char(1) not null check (chk_open in ('T', 'F')),
    amt_due_ttl        numeric(12, 2) not null,
    chk_open_date_time timestamp not null,
    chk_clsd_date_time timestamp
);

-- The lines a check prints (its items), in line_num order.
create table chk_prt_line (
    chk_seq   int not null references chk_dtl,
    line_num  int not null,
    line_text varchar(32) not null,
    primary key (chk_seq, line_num)
);

-- Tenders ('T': obj_num of tmed_def) and service charges ('S': obj_num of dsvc_def) posted on
-- a check, in trans_seq order.
create table trans_dtl (
    trans_seq       serial primary key,
    chk_seq         int not null references chk_dtl,
    dtl_type        char(1) not null check (dtl_type in ('T', 'S')),
    obj_num         int not null,
    amount          numeric(12, 2) not null,
    emp_seq         int references emp_def,
    trans_date_time timestamp not null default localtimestamp(0)
);

insert into lan_node_def values
    (1, 1, 'MICROS-SRV', '127.0.0.1', 'W', 'S'),
    (2, 2, 'WS-BAR',     '10.0.0.41', 'W', '4'),
    (3, 3, 'WS-REST',    '10.0.0.42', 'W', 'P'),
    (4, 4, 'MTAB-01',    '10.0.0.51', 'W', 'T'),
    (5, 5, 'KDS-01',     '10.0.0.61', 'W', 'K');

insert into rest_def values ('Restaurant Havnen', 1);

insert into dev_def values
    (11, 1, 'E'),
    (12, 2, 'W'),
    (13, 3, 'W'),
    (14, 4, 'W'),
    (15, 5, 'W'),
    (16, 3, 'E');

insert into uws_def values
    (21, 99, 11),
    (22, 1, 12),
    (23, 2, 13),
    (24, 3, 14),
    (25, 4, 15),
    (26, 98, 16);

insert into rvc_def values
    (1, 10, 'Restaurant'),
    (2, 20, 'Bar');

insert into rvc_add_def values
    (10, 'F'),
    (20, 'T');

insert into interface_def values
    (1, 'TalbeDor betaling', 60),
    (2, 'Loyalitet', 30),
    (3, null, 15),
    (4, 'Hotel PMS', null);

insert into hdr_def values
    (1, 'Restaurant', 'Restaurant Havnen', 'Havnegade 1', '1058 København K', 'CVR 12345678', null, null),
    (2, 'Bar', 'Havnen Bar', 'Havnegade 1', '1058 København K', null, null, null);

insert into trlr_def values
    (1, 'Standard', 'Tak for besøget', 'Vel mødt igen', null, null, null, null, null, null, null, null, null, null),
    (2, null, 'Husk at drikke vand', null, null, null, null, null, null, null, null, null, null, null);

insert into tmed_def values
    (1,  'Kontant',       'T', 'F'),
    (10, 'Dankort',       'T', 'F'),
    (11, 'Visa',          'T', 'F'),
    (12, 'Mastercard',    'T', 'F'),
    (13, 'Amex',          'T', 'F'),
    (19, 'Kort andet',    'T', 'F'),
    (20, 'Gavekort',      'T', 'F'),
    (30, 'Drikkepenge ud', 'T', 'T'),
    (50, 'Servicetotal',  'S', 'F'),
    (51, 'Send ordre',    'S', 'F');

insert into dsvc_def values
    (1,  'Drikkepenge',   'S'),
    (2,  'Kortgebyr',     'S'),
    (10, 'Personalerabat', 'D');

insert into emp_def values
    (1, 101, 1234, 'Anne',  null,       'Hansen',   1),
    (2, 102, 2345, 'Bo',    'Kristian', 'Nielsen',  1),
    (3, 103, 3456, 'Carla', null,       'Jensen',   2),
    (4, 104, 4567, 'Søren', null,       'Mølgaard', null);

insert into chk_dtl values
    (1, 1000, '',        1, 1, 5,  1, 1, null, 'F', 220.00, localtimestamp(0) - interval '3 hours', localtimestamp(0) - interval '2 hours'),
    (2, 1001, '',        1, 1, 5,  1, 1, null, 'T', 385.00, localtimestamp(0) - interval '90 minutes', null),
    (3, 1002, '',        1, 2, 7,  1, 1, null, 'T', 240.00, localtimestamp(0) - interval '80 minutes', null),
    (4, 1003, '',        1, 2, 7,  2, 1, null, 'T', 129.50, localtimestamp(0) - interval '80 minutes', null),
    (5, 1004, '',        1, 1, 9,  1, 1, null, 'T',   0.00, localtimestamp(0) - interval '10 minutes', null),
    (6, 1005, '',        1, 2, 12, 1, 1, 23,   'T', 512.00, localtimestamp(0) - interval '60 minutes', null),
    (7, 2001, '',        2, 3, 21, 1, 1, null, 'T', 156.00, localtimestamp(0) - interval '45 minutes', null),
    (8, 2002, 'Take away', 2, 3, 22, 1, 2, null, 'T', 95.00, localtimestamp(0) - interval '30 minutes', null),
    (9, 2003, '',        2, 3, 23, 1, 1, null, 'T', -45.00, localtimestamp(0) - interval '20 minutes', null);

-- Each check's lines: quantity and item left, price right (32 columns); they add up to the
-- check's total before its postings.
insert into chk_prt_line
select chk_seq, line_num, rpad(qty || ' ' || item, 24) || lpad(to_char(price, 'FM99990.00'), 8)
from (values
    (1, 1, 2, 'Dagens ret',    190.00),
    (1, 2, 1, 'Sodavand',       30.00),
    (2, 1, 2, 'Fadøl',         110.00),
    (2, 2, 1, 'Bøf bearnaise', 245.00),
    (2, 3, 1, 'Kaffe',          30.00),
    (3, 1, 2, 'Stjerneskud',   240.00),
    (4, 1, 1, 'Husets vin',     79.50),
    (4, 2, 2, 'Kaffe',          50.00),
    (6, 1, 4, 'Menu Havnen',   452.00),
    (6, 2, 2, 'Vand',           60.00),
    (7, 1, 3, 'Gin & tonic',   156.00),
    (8, 1, 1, 'Burger',         95.00),
    (9, 1, 1, 'Retur: vin',    -45.00)
) as l (chk_seq, line_num, qty, item, price);

insert into trans_dtl (chk_seq, dtl_type, obj_num, amount, emp_seq, trans_date_time) values
    (1, 'T', 10, 220.00, 1, localtimestamp(0) - interval '2 hours');
